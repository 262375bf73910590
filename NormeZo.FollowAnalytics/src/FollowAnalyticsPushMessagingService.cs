using System;
using Android.App;
using Android.OS;
using Firebase.Messaging;

namespace NormeZo.FollowAnalytics
{
    /// <summary>
    /// The intent filter makes Firebase deliver token and message events to this service.
    /// </summary>
    [Service]
    [IntentFilter(new[] { "com.google.firebase.MESSAGING_EVENT" })]
    public class FollowAnalyticsPushMessagingService : FirebaseMessagingService
    {
        // Registers every newly issued Firebase token with the SDK so pushes keep reaching this
        // device.
        public override void OnNewToken(string p0)
        {
            if (FollowAnalyticsConfigurer.Instance == null)
            {
                throw new NullReferenceException("FollowAnalytics must be configured. Please check README.md");
            }

            // If you are using only Android, then use the FollowAnalytics API directly instead of
            // the Xamarin.FollowAnalytics API.
            FollowAnalyticsSDK.FollowAnalytics.Android.SetPushToken(p0);
        }

        // Messages are handed to the SDK using the context stored by the configurer; if Context
        // was never set, a null context is what gets passed.
        public override void OnMessageReceived(RemoteMessage message)
        {
            if (FollowAnalyticsConfigurer.Instance == null)
            {
                throw new NullReferenceException("FollowAnalytics must be configured. Please check README.md");
            }
            // If you are using only Android, then use the FollowAnalytics API directly instead of
            // the Xamarin.FollowAnalytics API.
            FollowAnalyticsSDK.FollowAnalytics.Android.ProcessFirebaseMessage(FollowAnalyticsConfigurer.Instance.AppContext, message);

            
        }
    }
}
