/*
 * Turns a location exception into a user dialog and a status value. A GPSNotActivatedException
 * shows an authorization prompt; when the device can open application settings the user may choose
 * to go there, which opens location settings on Android and application settings elsewhere, and
 * yields GO_TO_SETTINGS. Any other exception is logged and shown as a generic GPS error. Every
 * path except the accepted settings prompt returns DEFAULT, and the method is virtual so
 * subclasses can handle some exceptions first and pass the rest here.
 */
using SeldeTo.Core.Geodata.Services.Location.Exceptions;
using Serilog;
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Info;
using NormeZo.CrossDevice.Settings;
using NormeZo.Dialogs;
using NormeZo.Localization;

namespace SeldeTo.Core.Geodata.Services.Handlers
{
	public class LocationExceptionHandlerService : ILocationExceptionHandlerService
	{
		protected readonly ILocalizationResxProvider LocalizationProvider;
		protected readonly IDialogManager DialogManager;

		private readonly IDeviceInformationsService _deviceInformationService;
		private readonly IDeviceSettingsService _deviceSettingsService;

		protected static readonly ILogger Logger = Log.ForContext<LocationExceptionHandlerService>();

		public LocationExceptionHandlerService(ILocalizationResxProvider localizationProvider,
											   IDialogManager dialogService,
											   IDeviceInformationsService deviceInformationService,
											   IDeviceSettingsService deviceSettingsService)
		{
			LocalizationProvider = localizationProvider;
			DialogManager = dialogService;
			_deviceInformationService = deviceInformationService;
			_deviceSettingsService = deviceSettingsService;
		}

		public virtual async Task<HandleGPSStatusEnum> HandleGPSException(Exception exception)
		{
			if (exception is GPSNotActivatedException)
			{
				// The two-button dialog is only offered when settings can be opened; a true result
				// opens them.
				if (_deviceSettingsService.CanOpenApplicationSettings())
				{
					var confirmation = await DialogManager.ShowMessageAsync
									   (LocalizationProvider.GetString("GPSAuthorizationRequiredMessage"),
										LocalizationProvider.GetString("GPSAuthorizationRequiredTitle"),
										LocalizationProvider.GetString("PopupGotoSystemParametersButton"),
										LocalizationProvider.GetString("PopupDontGotoSystemParametersButton")
									   );

					if (confirmation)
					{
						OpenSettings();
						return HandleGPSStatusEnum.GO_TO_SETTINGS;
					}
				}
				else
				{
					// Without a way to open settings, only an informational dialog is shown and
					// DEFAULT is returned.
					await DialogManager.ShowMessageAsync
						  (LocalizationProvider.GetString("GPSAuthorizationRequiredMessage"),
						   LocalizationProvider.GetString("GPSAuthorizationRequiredTitle")
						  );
				}
			}
			else
			{
				Logger.Debug($"Location error : {exception.Message}");
				await DialogManager.ShowMessageAsync
					  (LocalizationProvider.GetString("GPSErrorMessage"),
					   LocalizationProvider.GetString("GPSErrorTitle")
					  );
			}
			return HandleGPSStatusEnum.DEFAULT;
		}

		private void OpenSettings()
		{
			// Android is sent to the system location settings; every other platform gets the
			// application settings page.
			if (_deviceInformationService.GetPlatformName() ==
				PlatformNames.Android)
			{
				_deviceSettingsService.OpenSystemLocationSettings();
			}
			else
			{
				_deviceSettingsService.OpenApplicationSettings();
			}
		}
	}
}
