// Stand-in phone class for NormeZo.FollowAnalytics's Android PushService (PushService.cs: Firebase Instance ID), which
// FollowAnalytics.Push creates: the same class, name and namespace. The stand-in phone's Firebase
// instance id token is made on first request and kept in firebase-instance-id.txt under the phone's
// data folder; registering hands it to the stand-in SDK, and the opt-in is the SDK's, as on Android.
// A push the phone receives is given to CallOnNotificationReceived, as the SDK's callback does.
using System;
using System.IO;
using System.Threading.Tasks;

namespace NormeZo.FollowAnalytics
{
	public class PushService : IPushService
	{
		public event Action<IFollowAnalyticsPushNotification> OnMessageReceived = _ =>
		{
		};

		public void RegisterForPush()
		{
			FollowAnalyticsSDK.FollowAnalytics.Android.SetPushToken(InstanceIdToken());
		}

		public void RefreshPushToken()
		{
			// There is no refresh push token on Android.
			throw new PlatformNotSupportedException("This functionality is not implemented for Android.");
		}

		public Task<bool> HasPushToken() => Task.FromResult(!string.IsNullOrWhiteSpace(InstanceIdToken()));

		public bool GetOptInNotifications() => FollowAnalyticsSDK.FollowAnalytics.GetOptInNotifications();

		public void SetOptInNotifications(bool state) => FollowAnalyticsSDK.FollowAnalytics.SetOptInNotifications(state);

		public void CallOnNotificationReceived(IFollowAnalyticsPushNotification followAnalyticsPushNotification)
		{
			OnMessageReceived?.Invoke(followAnalyticsPushNotification);
		}

		private static string InstanceIdToken()
		{
			var path = StandIns.DataFolder.File("firebase-instance-id.txt");
			lock (typeof(PushService))
			{
				if (!File.Exists(path))
					File.WriteAllText(path, Guid.NewGuid().ToString("N"));
				return File.ReadAllText(path);
			}
		}
	}
}
