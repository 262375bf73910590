using System.Collections.Generic;

namespace NormeZo.FollowAnalytics
{
    /// <summary>
    /// A push notification received from a FollowAnalytics campaign.
    /// </summary>
    public interface IFollowAnalyticsPushNotification
    {
        string CampaignId { get; }
        bool IsSilentPush { get; }

        /// <summary>
        /// The campaign's key/value parameters; may be null.
        /// </summary>
        IDictionary<string, string> Params { get; }
    }
}
