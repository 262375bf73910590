/*
 * Android implementation of IPushService that bridges Firebase instance-id tokens and
 * FollowAnalytics push settings. Token registration and the token queries ask Firebase for the
 * instance id asynchronously, then either send the token to the SDK or report on it. Opt-in state
 * is read and written directly on the SDK. Incoming notifications arrive from
 * FollowAnalyticsConfiguration through CallOnNotificationReceived and are raised as the
 * OnMessageReceived event. Silent push and token refresh throw on this platform.
 */
using System;
using System.Threading.Tasks;
using Android.Gms.Extensions;
using Firebase.Iid;

namespace NormeZo.FollowAnalytics
{
    public class PushService : IPushService
    {
        /// <summary>
        /// Starts with an empty handler so raising the event works even when nobody has subscribed.
        /// </summary>
        public event Action<IFollowAnalyticsPushNotification> OnMessageReceived = _ =>
        {
        };

        public void RegisterForPush()
        {
            if (FollowAnalyticsConfigurer.Instance == null)
            {
                throw new NullReferenceException("FollowAnalytics must be configured. Please check README.md");
            }

            // Fire-and-forget: the method returns before the token is fetched, and a null token is
            // not sent to the SDK.
            Task.Run(async () =>
            {
                var instanceId = await FirebaseInstanceId.Instance.GetInstanceId().AsAsync<IInstanceIdResult>();
                var token = instanceId.Token;
                if (token != null)
                {
                    // If you are using only Android, then use the FollowAnalytics API directly instead of
                    // the Xamarin.FollowAnalytics API.
                    FollowAnalyticsSDK.FollowAnalytics.Android.SetPushToken(token);
                }
            });
        }

        public void RegisterForSilentPush()
        {
            // Silent pushes does not exist on Android.
            throw new NotImplementedException("This functionality is not implemented for Android.");
        }

        public void RefreshPushToken()
        {
            // There is no refresh push token on Android.
            throw new PlatformNotSupportedException("This functionality is not implemented for Android.");
        }

        public Task<bool> HasPushToken()
        {
            // The TaskCompletionSource lets the caller await a result produced inside Task.Run;
            // the result is true only for a token that is non-null and not whitespace, so "" or "
            // " give false.
            var tcs = new TaskCompletionSource<bool>();
            Task.Run(async () =>
            {
                var instanceId = await FirebaseInstanceId.Instance.GetInstanceId().AsAsync<IInstanceIdResult>();
                var instanceIdHasToken = !string.IsNullOrWhiteSpace(instanceId.Token);
                tcs.TrySetResult(instanceIdHasToken);
            });
            return tcs.Task;
        }

        public bool GetOptInNotifications()
        {
            return FollowAnalyticsSDK.FollowAnalytics.GetOptInNotifications();
        }

        public void SetOptInNotifications(bool state)
        {
            FollowAnalyticsSDK.FollowAnalytics.SetOptInNotifications(state);
        }

        public void CallOnNotificationReceived(IFollowAnalyticsPushNotification followAnalyticsPushNotification)
        {
            OnMessageReceived?.Invoke(followAnalyticsPushNotification);
        }

        /// <summary>
        /// Unlike HasPushToken, this awaits Firebase directly and returns the raw token, which may
        /// be null.
        /// </summary>
        public async Task<string> GetPushTokenInfo()
        {
            var instanceID = await FirebaseInstanceId.Instance.GetInstanceId()
                .AsAsync<IInstanceIdResult>();
            return instanceID.Token;
        }

        public void SetPushTokenInfo(string value)
        {
        }
    }
}
