using System;
using System.Threading.Tasks;

namespace NormeZo.FollowAnalytics
{
    /// <summary>
    /// Push registration and the notifications the FollowAnalytics SDK delivers.
    /// </summary>
    public interface IPushService
    {
        event Action<IFollowAnalyticsPushNotification> OnMessageReceived;

        void RegisterForPush();
        void RefreshPushToken();
        Task<bool> HasPushToken();

        /// <summary>
        /// The user's choice to receive notifications, kept by the SDK.
        /// </summary>
        bool GetOptInNotifications();
        void SetOptInNotifications(bool state);
    }
}
