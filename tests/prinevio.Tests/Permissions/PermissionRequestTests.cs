using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice.Settings;
using NormeZo.Permissions;
using NormeZo.Permissions.Config;
using NormeZo.Permissions.Location;
using NormeZo.Permissions.Utils;
using Plugin.Permissions.Abstractions;
using Xunit;

namespace prinevio.Tests.Permissions
{
	public class PermissionRequestTests
	{
		/// <summary>
		/// Fakes every service FluentPermissionsService takes, answering with the status set by
		/// each test. Screen records what the user is shown, in order. Popups this flow must not
		/// reach throw NotSupportedException, so reaching one fails the test.
		/// </summary>
		class Phone : IPermissions, IDevicePermissionsUtilsService, IDeviceSettingsService, IBareApplicationLifeCycle, IPermissionConfig
		{
			public PermissionStatus Status;
			public bool Rationale;
			/// <summary>
			/// True means the user accepts the not-allowed popup, which opens the settings.
			/// </summary>
			public bool GoesToSettings = true;
			public readonly List<string> Screen = new List<string>();

			public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission) => Task.FromResult(Status);
			/// <summary>
			/// While Unknown, a request comes back Denied, as when the user refuses at the first
			/// prompt. Any other status comes back as it is.
			/// </summary>
			public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions) =>
				Task.FromResult(permissions.ToDictionary(p => p, p => Status == PermissionStatus.Unknown ? PermissionStatus.Denied : Status));
			public Task<bool> ShouldShowRequestPermissionRationaleAsync(Permission permission) => Task.FromResult(Rationale);

			public Task<bool> ShowNotAllowedPopup(string message, string title, string ok, string cancel) { Screen.Add("not allowed popup"); return Task.FromResult(GoesToSettings); }
			public Task ShowMessage(string title, string message) { Screen.Add("explanation " + title); return Task.CompletedTask; }
			public Task ShowMessageWithKeys(string titleKey, string messageKey) => ShowMessage(titleKey, messageKey);
			public Task<bool> ShowApplicationSettingsPopup(string message = null, string title = null, string ok = null, string cancel = null) => throw new NotSupportedException();
			public Task<bool> ShowApplicationSettingsPopupAndWaitForResult(string message = null, string title = null, string ok = null, string cancel = null) => throw new NotSupportedException();
			public Task<bool> ShowNotificationSettingsPopup(string message = null, string title = null, string ok = null, string cancel = null) => throw new NotSupportedException();
			public Task<bool> ShowNotificationSettingsPopupAndWaitForResult(string message = null, string title = null, string ok = null, string cancel = null) => throw new NotSupportedException();

			public void OpenApplicationSettings() => Screen.Add("settings");
			public bool CanOpenApplicationSettings() => true;
			public bool CanOpenSystemLocationSettings() => true;
			public void OpenSystemLocationSettings() => throw new NotSupportedException();
			public bool IsNotificationEnabled() => true;
			public void OpenNotificationSettings() => throw new NotSupportedException();

			public event Action<EventArgs> OnAppStart;
			public event Action<long, EventArgs> OnAppResume;
			public event Action<long> OnAppSleep;
			public DateTime LastResumeDate => DateTime.Now;
			public DateTime LastStartDate => DateTime.Now;
			public DateTime LastSleepDate => DateTime.Now;

			public ExplainPopupConfig ExplainPopupConfig { get; } = new ExplainPopupConfig("why", "Camera");
			public NotAllowedPopupConfig NotAllowedPopupConfig { get; } = new NotAllowedPopupConfig(null, null, null, null);

			/// <summary>
			/// A new service is built on each call, so the only state a test shares with the flow
			/// is this fake.
			/// </summary>
			public async Task<bool> Scan(Action scan) =>
				await new FluentPermissionsService(this, this, this, this, new LocationPermissionService(null, this), this)
					.Do(scan).With(Permission.Camera).Execute();
		}

		[Fact]
		public async Task GrantedRunsTheAction()
		{
			var phone = new Phone { Status = PermissionStatus.Granted };
			var scanned = false;

			Assert.True(await phone.Scan(() => scanned = true));
			Assert.True(scanned);
		}

		[Fact]
		public async Task RefusedForGoodOffersTheSettings()
		{
			var phone = new Phone { Status = PermissionStatus.Denied };
			var scanned = false;

			Assert.False(await phone.Scan(() => scanned = true));
			Assert.False(scanned);
			// Denied without rationale counts as refused for good: the not-allowed popup comes
			// first, then settings, because GoesToSettings is true.
			Assert.Equal(new[] { "not allowed popup", "settings" }, phone.Screen);
		}

		[Fact]
		public async Task RefusedWithRationaleExplainsInstead()
		{
			var phone = new Phone { Status = PermissionStatus.Denied, Rationale = true };

			Assert.False(await phone.Scan(() => { }));
			// With a rationale, an explanation titled from ExplainPopupConfig is shown instead,
			// and no settings are offered.
			Assert.Equal(new[] { "explanation Camera" }, phone.Screen);
		}

		[Fact]
		public async Task FirstRefusalOffersNoSettings()
		{
			var phone = new Phone { Status = PermissionStatus.Unknown };

			Assert.False(await phone.Scan(() => { }));
			// The request turns Unknown into Denied, but a first refusal shows nothing.
			Assert.Empty(phone.Screen);
		}
	}
}
