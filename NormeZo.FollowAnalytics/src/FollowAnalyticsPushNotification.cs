/*
 * Settable data holder for a campaign push notification; Params may stay null, which the interface
 * allows.
 */
using System.Collections.Generic;

namespace NormeZo.FollowAnalytics
{
    public class FollowAnalyticsPushNotification : IFollowAnalyticsPushNotification
    {
        public string CampaignId { get; set; }
        public bool IsSilentPush { get; set; }
        public IDictionary<string, string> Params { get; set; }
    }
}
