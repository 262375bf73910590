/*
 * Maps a failed position request to a strategy and asks the user along the way. A timeout gets a
 * continue/cancel popup. A disabled or refused location gets the authorization popup, with a
 * button to the system settings when the device can open them. Any other exception gets a plain
 * error popup. Each dialog is awaited before the strategy is returned, so the caller acts only
 * after the user closes it.
 */
using System;
using System.Threading.Tasks;
using NormeZo.CrossDevice.Settings;
using NormeZo.Dialogs;
using NormeZo.Geolocation.Services.Handlers.Configuration;
using Xamarin.Essentials;

namespace NormeZo.Geolocation.Services.Handlers
{
    /// <summary>
    /// Offers a retry on a timeout, the location settings when the location is off or not allowed,
    /// and an error message otherwise.
    /// </summary>
    public class GeolocationExceptionHandlingRetryableService : IGeolocationExceptionHandlingService
    {
        private readonly IGeolocationExceptionHandlingConfiguration _config;
        private readonly IDialogManager _dialogManager;
        private readonly IDeviceSettingsService _deviceSettingsService;

        public GeolocationExceptionHandlingRetryableService(IGeolocationExceptionHandlingConfiguration config,
                                                            IDialogManager dialogManager,
                                                            IDeviceSettingsService deviceSettingsService)
        {
            _config = config;
            _dialogManager = dialogManager;
            _deviceSettingsService = deviceSettingsService;
        }

        public async Task<GeolocationExceptionHandlingStrategy> GetStrategy(Exception exception)
        {
            if (exception is TimeoutException)
            {
                var retry = await _dialogManager.ShowMessageAsync(_config.GPSTimeoutPopupMessage, _config.GPSTimeoutPopupTitle,
                                                                  _config.GPSTimeoutContinueButton, _config.GPSTimeoutCancelButton);
                // Only this branch can give Retry.
                return retry ? GeolocationExceptionHandlingStrategy.Retry : GeolocationExceptionHandlingStrategy.Ignore;
            }

            // In Xamarin.Essentials, FeatureNotEnabledException means location services are off
            // and PermissionException means the permission was not granted.
            if (exception is FeatureNotEnabledException || exception is PermissionException)
            {
                if (_deviceSettingsService.CanOpenSystemLocationSettings())
                {
                    var goToSettings = await _dialogManager.ShowMessageAsync(_config.GPSAuthorizationRequiredPopupMessage, _config.GPSAuthorizationRequiredPopupTitle,
                                                                             _config.GoToSystemSettingsPopupButton, _config.DontGoToSystemSettingsPopupButton);
                    if (goToSettings)
                    {
                        _deviceSettingsService.OpenSystemLocationSettings();
                        // Returned only when the settings were actually opened; declining the
                        // popup falls through to Ignore.
                        return GeolocationExceptionHandlingStrategy.UserActionNeeded;
                    }
                }
                else
                {
                    // Without a settings link the popup is only informative and gets no button
                    // texts.
                    await _dialogManager.ShowMessageAsync(_config.GPSAuthorizationRequiredPopupMessage, _config.GPSAuthorizationRequiredPopupTitle);
                }
                return GeolocationExceptionHandlingStrategy.Ignore;
            }

            // Any other exception ends here with the generic error popup, including a null one,
            // since null matches neither type test.
            await _dialogManager.ShowMessageAsync(_config.GPSErrorPopupMessage, _config.GPSErrorPopupTitle);
            return GeolocationExceptionHandlingStrategy.Ignore;
        }
    }
}
