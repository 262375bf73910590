using System;
using NormeZo.CrossDevice.Settings;
using NormeZo.Dialogs;
using NormeZo.Dialogs.Loading;
using NormeZo.Geolocation.Services.Handlers;
using NormeZo.Geolocation.Services.Handlers.Configuration;
using Xamarin.Essentials;
using Xunit;

namespace prinevio.Tests.Geolocation
{
	public class GeolocationTests
	{
		[Fact]
		public async System.Threading.Tasks.Task LocationOffSendsTheUserToTheLocationSettings()
		{
			var settings = new Settings();
			var service = Handling("Go", settings);

			var strategy = await service.GetStrategy(new FeatureNotEnabledException());

			Assert.Equal(GeolocationExceptionHandlingStrategy.UserActionNeeded, strategy);
			Assert.True(settings.LocationSettingsOpened);
		}

		[Fact]
		public async System.Threading.Tasks.Task ATimeoutIsRetriedOnlyWhenTheUserContinues()
		{
			Assert.Equal(GeolocationExceptionHandlingStrategy.Retry, await Handling("Continue", new Settings()).GetStrategy(new TimeoutException()));
			Assert.Equal(GeolocationExceptionHandlingStrategy.Ignore, await Handling("Cancel", new Settings()).GetStrategy(new TimeoutException()));
		}

		static GeolocationExceptionHandlingRetryableService Handling(string answer, Settings settings)
		{
			var dialogManager = new DialogManager(new AnsweringDialogs(answer), new LoadingIndicatorManager(new NoIndicator()));
			return new GeolocationExceptionHandlingRetryableService(new Texts(), dialogManager, settings);
		}

		/// <summary>
		/// The user presses the button with the given text at once.
		/// </summary>
		class AnsweringDialogs : AbstractDialogService
		{
			readonly string _answer;

			public AnsweringDialogs(string answer) => _answer = answer;

			public override IDialog ShowMessage(DialogConfig config, Action completeHandler = null)
			{
				var button = config.OkButton.Text == _answer ? config.OkButton : config.CancelButton;
				button.OnClick?.Invoke();
				config.OnComplete?.Invoke();
				completeHandler?.Invoke();
				return null;
			}
		}

		class NoIndicator : ILoadingIndicator
		{
			public void Show(string title) { }

			public void Hide() { }
		}

		class Settings : IDeviceSettingsService
		{
			public bool LocationSettingsOpened { get; private set; }
			public bool CanOpenApplicationSettings() => true;
			public void OpenApplicationSettings() { }
			public bool CanOpenSystemLocationSettings() => true;
			public void OpenSystemLocationSettings() => LocationSettingsOpened = true;
			public bool IsNotificationEnabled() => true;
			public void OpenNotificationSettings() { }
		}

		class Texts : IGeolocationExceptionHandlingConfiguration
		{
			public string GPSAuthorizationRequiredPopupTitle => "Location";
			public string GPSAuthorizationRequiredPopupMessage => "Allow the location";
			public string GoToSystemSettingsPopupButton => "Go";
			public string DontGoToSystemSettingsPopupButton => "Stay";
			public string GPSTimeoutPopupTitle => "Timeout";
			public string GPSTimeoutPopupMessage => "Try again?";
			public string GPSTimeoutContinueButton => "Continue";
			public string GPSTimeoutCancelButton => "Cancel";
			public string GPSErrorPopupTitle => "Error";
			public string GPSErrorPopupMessage => "No position";
		}
	}
}
