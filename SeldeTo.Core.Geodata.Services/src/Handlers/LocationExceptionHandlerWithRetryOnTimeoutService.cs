/*
 * Adds a retry prompt for timeouts on top of the base location-exception handling. A
 * TimeoutException, including RequestTimeoutException which derives from it, is logged and the
 * user is asked whether to retry, giving RETRY or CANCEL_RETRY. Every other exception goes to the
 * base handler, so the GPS authorization and generic error dialogs still apply.
 */
using SeldeTo.Core.Geodata.Services.Location.Exceptions;
using Serilog;
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice.Info;
using NormeZo.CrossDevice.Settings;
using NormeZo.Dialogs;
using NormeZo.Localization;

namespace SeldeTo.Core.Geodata.Services.Handlers
{
	public class LocationExceptionHandlerWithRetryOnTimeoutService : LocationExceptionHandlerService
	{
		public LocationExceptionHandlerWithRetryOnTimeoutService
			(
				ILocalizationResxProvider localizationProvider,
				IDialogManager dialogManager,
				IDeviceInformationsService deviceInformationsService,
				IDeviceSettingsService deviceSettingsService
			)
			: base(localizationProvider, dialogManager, deviceInformationsService, deviceSettingsService)
		{
		}

		public override async Task<HandleGPSStatusEnum> HandleGPSException
			(
				Exception exception
			)
		{
			HandleGPSStatusEnum handleGPSStatus;

			if (exception is TimeoutException)
			{
				Logger.Debug($"Location error : {exception.Message}");

				bool retryConfirmation = await DialogManager.ShowMessageAsync
				(
					LocalizationProvider.GetString("GPSRetryMessage"),
					LocalizationProvider.GetString("GPSRetryTitle"),
					LocalizationProvider.GetString("GPSRetryConfirmButton"),
					LocalizationProvider.GetString("Cancel")
				);

				// A true dialog result means retry; false gives CANCEL_RETRY so the caller can
				// stop asking for a position.
				handleGPSStatus = retryConfirmation
					? HandleGPSStatusEnum.RETRY
					: HandleGPSStatusEnum.CANCEL_RETRY;
			}
			else
			{
				handleGPSStatus = await base.HandleGPSException
					(
						exception
					);
			}

			return handleGPSStatus;
		}
	}
}
