using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.FollowAnalytics;
using NormeZo.Permissions.Abstractions;
using NormeZo.Permissions.Config;
using NormeZo.Permissions.Push;
using NormeZo.Permissions.Push.Enum;
using NormeZo.Permissions.Utils;
using Xunit;

namespace prinevio.Tests.Permissions
{
	public class PushNotificationConsentTests
	{
		/// <summary>
		/// Fakes the push services. SystemEnabled is the app's notification switch in the system,
		/// and OptIn is the app's own consent flag.
		/// </summary>
		class Phone : IPushService, IPlatformPushPermissionService, IDevicePermissionsUtilsService, IPermissionConfig
		{
			public bool SystemEnabled;
			public bool UserTurnsItOnInSettings;
			public bool GoesToSettings;
			public bool OptIn;

			public event Action<IFollowAnalyticsPushNotification> OnMessageReceived;
			public void RegisterForPush() { }
			public void RefreshPushToken() { }
			public Task<bool> HasPushToken() => Task.FromResult(true);
			public bool GetOptInNotifications() => OptIn;
			public void SetOptInNotifications(bool state) => OptIn = state;

			public void RegisterHasPushTokenDelegate(Func<Task<bool>> hasPushTokenDelegate) { }
			public void RegisterPushTokenRefreshDelegateiOS(Action pushTokenRefreshDelegate) { }
			public void RegisterPushRegistrationDelegateAndroid(Action pushRegistrationDelegate) { }
			/// <summary>
			/// Registration succeeds only while the system switch is on.
			/// </summary>
			public Task<PushRegistrationResult> RequestPushRegistration() => Task.FromResult(SystemEnabled ? PushRegistrationResult.Succeed : PushRegistrationResult.Failed);
			public Task<bool> IsSystemPushNotificationEnabled() => Task.FromResult(SystemEnabled);
			public bool IsRegisteredForRemoteNotifications() => false;
			public void UnregisterForRemoteNotifications() { }

			public Task<bool> ShowNotificationSettingsPopupAndWaitForResult(string message = null, string title = null, string ok = null, string cancel = null)
			{
				// Stands in for a trip to the notification settings. The switch turns on only if
				// the user goes there and turns it on.
				SystemEnabled = GoesToSettings && UserTurnsItOnInSettings;
				return Task.FromResult(GoesToSettings);
			}
			public Task<bool> ShowNotAllowedPopup(string message, string title, string ok, string cancel) => throw new NotSupportedException();
			public Task ShowMessage(string title, string message) => throw new NotSupportedException();
			public Task ShowMessageWithKeys(string titleKey, string messageKey) => throw new NotSupportedException();
			public Task<bool> ShowApplicationSettingsPopup(string message = null, string title = null, string ok = null, string cancel = null) => throw new NotSupportedException();
			public Task<bool> ShowApplicationSettingsPopupAndWaitForResult(string message = null, string title = null, string ok = null, string cancel = null) => throw new NotSupportedException();
			public Task<bool> ShowNotificationSettingsPopup(string message = null, string title = null, string ok = null, string cancel = null) => throw new NotSupportedException();

			public ExplainPopupConfig ExplainPopupConfig => null;
			public NotAllowedPopupConfig NotAllowedPopupConfig { get; } = new NotAllowedPopupConfig(null, null, null, null);

			public PushNotificationManager Manager() => new PushNotificationManager(this, new PushPermissionService(this, this, this));
		}

		[Fact]
		public async Task ConsentWithNotificationsOffGoesThroughTheSettings()
		{
			// The notifications consent page enables push; the system has the app's notifications off.
			var phone = new Phone { GoesToSettings = true, UserTurnsItOnInSettings = true };
			var manager = phone.Manager();
			var changed = new List<string>();
			manager.PropertyChanged += (s, e) => changed.Add(e.PropertyName);

			Assert.True(await manager.TryUpdateIsPushNotificationEnabled(true));
			Assert.True(manager.IsPushNotificationEnabled);
			Assert.True(phone.OptIn);
			// Exactly one change notification is raised, for IsPushNotificationEnabled, even
			// though several steps ran.
			Assert.Equal(new[] { nameof(IPushNotificationManager.IsPushNotificationEnabled) }, changed);
		}

		[Fact]
		public async Task ConsentDeclinedAtTheSettingsPopupLeavesPushOff()
		{
			var phone = new Phone { GoesToSettings = false };
			var manager = phone.Manager();

			Assert.False(await manager.TryUpdateIsPushNotificationEnabled(true));
			Assert.False(manager.IsPushNotificationEnabled);
			// Declining the settings popup must also leave the stored opt-in unset.
			Assert.False(phone.OptIn);
		}
	}
}
