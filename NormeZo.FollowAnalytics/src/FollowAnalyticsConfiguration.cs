/*
 * Configures the SDK with the API key, verbose flag and background session limit, and turns each
 * SDK message into an IFollowAnalyticsPushNotification raised through the shared PushService.
 */
using Com.Followanalytics.FollowAnalytics;

namespace NormeZo.FollowAnalytics
{
    public class FollowAnalyticsConfiguration : FollowAnalyticsSDK.FollowAnalytics.Configuration
    {
        public FollowAnalyticsConfiguration(string apiKey, bool isVerbose, int maxBackgroundSessionTimeout)
        {
            ApiKey = apiKey;
            IsVerbose = isVerbose;
            MaxBackgroundTimeWithinSession = maxBackgroundSessionTimeout;
        }

        public override void OnNotificationReceived(IMessage notification)
        {
            // The copied campaign id, silent flag and params go to
            // PushService.CallOnNotificationReceived; the cast holds because FollowAnalytics.Push
            // is created as a PushService.
            IFollowAnalyticsPushNotification followAnalyticsPushNotification = new FollowAnalyticsPushNotification
            {
                CampaignId = notification.CampaignId,
                IsSilentPush = notification.IsSilentPush,
                Params = notification.Params
            };
            
            ((PushService)FollowAnalytics.Push).CallOnNotificationReceived(followAnalyticsPushNotification);
        }
    }
}
