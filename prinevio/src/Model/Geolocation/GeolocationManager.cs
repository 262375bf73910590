/*
 * Gets the device's current location. The fetch runs inside the fluent permission flow for the
 * location permission, using the explain-popup texts from the configuration. Each failed fetch is
 * passed to the exception-handling service, whose strategy decides whether to try again, stop
 * silently, or show a help screen on the UI thread when the user must act and the when-in-use
 * permission is not granted. A null location is returned whenever no fetch succeeded.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using SeldeTo.Core.ActionsManager;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice.Settings;
using NormeZo.Geolocation.Services.Geolocating;
using NormeZo.Geolocation.Services.Handlers;
using NormeZo.LoggerFacade;
using NormeZo.Permissions;
using NormeZo.Localization;
using Xamarin.Essentials;

namespace prinevio.Sources.Model.Geolocation
{
    public class GeolocationManager : IGeolocationManager
    {
        private static readonly ILogger Logger = Log.ForContext<GeolocationManager>();

        private readonly IFluentPermissionsService _fluentPermissionsService;
        private readonly IGeolocationExceptionHandlingService _geolocationExceptionHandlingService;
        private readonly IBareApplicationLifeCycle _bareApplicationLifeCycle;
        private readonly IDeviceSettingsService _deviceSettingsService;
        private readonly IGeolocatorService _geolocationService;
        private readonly IModalActionsManager _modalActionsManager;

        /// <summary>
        /// Created lazily by the ApplicationHelper property below.
        /// </summary>
        private ApplicationHelper _applicationHelper;

        public GeolocationManager(IFluentPermissionsService fluentPermissionsService,
                                  IGeolocationExceptionHandlingService geolocationExceptionHandlingService,
                                  IBareApplicationLifeCycle bareApplicationLifeCycle,
                                  IDeviceSettingsService deviceSettingsService,
                                  IGeolocatorService geolocationService,
                                  IModalActionsManager modalActionsManager)
        {
            _fluentPermissionsService = fluentPermissionsService;
            _geolocationExceptionHandlingService = geolocationExceptionHandlingService;
            _geolocationService = geolocationService;
            _deviceSettingsService = deviceSettingsService;
            _bareApplicationLifeCycle = bareApplicationLifeCycle;
            _modalActionsManager = modalActionsManager;
        }

        public async Task<Location> GetCurrentLocation(GeolocationConfiguration config)
        {
            Location currentPosition = null;

            // The location is captured by the lambda into a local, because the flow's result is
            // not the location itself. If the flow never runs the action, null is returned.
            var result = await _fluentPermissionsService.Do(async () =>
                {
                    currentPosition = await GetCurrentLocationWithRetries(config);
                })
                .With(Permission.Location)
                .WithExplainPopupAs(config.PermissionRequestPopupTitle, config.PermissionRequestPopupMessage)
                .Execute();
            return currentPosition;
        }

        /// <summary>
        /// Retries only while the strategy for the last exception is neither Ignore nor
        /// UserActionNeeded. A success stops the loop, and so do those two cases.
        /// </summary>
        private async Task<Location> GetCurrentLocationWithRetries(GeolocationConfiguration config)
        {
            var retry = true;
            var strategy = GeolocationExceptionHandlingStrategy.Ignore;
            Location position = null;

            while (retry)
            {
                var exception = new Exception();

                try
                {
                    // Each attempt is given two 60-second time spans and reuses the permission
                    // popup texts.
                    position = await _geolocationService.GetGeolocationFromUser(false, TimeSpan.FromSeconds(60), TimeSpan.FromSeconds(60), config.PermissionRequestPopupTitle, config.PermissionRequestPopupMessage);
                    retry = false;
                }
                catch (Exception e)
                {
                    exception = e;
                    // Any strategy other than Ignore or UserActionNeeded leaves retry true, so the
                    // loop tries again at once, for as long as the service keeps returning such
                    // strategies.
                    strategy = await _geolocationExceptionHandlingService.GetStrategy(e);
                    Logger.Warning($"Geolocation exception handling strategy: {strategy.ToString()}");
                    Logger.Warning(e);
                }

                // The permission checked here is LocationWhenInUse, not the Location permission
                // requested by the fluent flow.
                if (strategy == GeolocationExceptionHandlingStrategy.UserActionNeeded
                    && await _fluentPermissionsService.CheckPermissionStatus(Permission.LocationWhenInUse) != Plugin.Permissions.Abstractions.PermissionStatus.Granted)
                {
                    // Read before moving to the UI thread; the lambda below uses this captured
                    // value.
                    var canOpenSettings = _deviceSettingsService.CanOpenApplicationSettings();

                    await ApplicationHelper.RunOnUiThread(() =>
                    {
                        if (canOpenSettings)
                        {
                            _modalActionsManager.DisplayHelpScreenWithNativeSettingsButton(Texts.GetString("location_service_needed"), Texts.GetString("location_service_needed_go_to_settings_button"));
                        }
                        else
                        {
                            _modalActionsManager.DisplayHelpScreenWithMainMenuButton(Texts.GetString("location_service_needed"));
                        }
                    });
                    // Reaching this point means every attempt failed, so position is still null
                    // when it is returned.
                    retry = false;
                }
                else if (strategy == GeolocationExceptionHandlingStrategy.Ignore
                         || strategy == GeolocationExceptionHandlingStrategy.UserActionNeeded)
                {
                    // Also covers UserActionNeeded when the permission is already granted: the
                    // loop stops without a help screen.
                    retry = false;
                }
            }

            return position;
        }

        /// <summary>
        /// The cast throws if the lifecycle instance does not also implement IApplicationLifeCycle.
        /// </summary>
        private ApplicationHelper ApplicationHelper => _applicationHelper ?? (_applicationHelper = new ApplicationHelper((IApplicationLifeCycle)_bareApplicationLifeCycle));
    }
}
