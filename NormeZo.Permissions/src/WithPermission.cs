/*
 * Carries one fluent permission chain: the action to guard, the permissions set by With, and
 * optional popup texts that override the service defaults. Execute checks each permission in
 * order, which may mean showing an explanation, requesting the permission, and offering settings
 * when it stays refused. When all permissions are granted it runs the action; when the user
 * accepts settings it opens them and returns false. CheckingBehavior reuses CheckPermission and
 * ExecuteAction for its own loops, and the configuration methods mutate and return this same
 * instance.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using NormeZo.CrossDevice.Settings;
using NormeZo.Permissions.Config;
using NormeZo.Permissions.Location;
using NormeZo.Permissions.Utils;

namespace NormeZo.Permissions
{
    /// <summary>
    /// Outcome of checking one permission. GoToSettings means the user accepted the not-allowed
    /// popup; the caller decides whether and how to open settings.
    /// </summary>
    internal enum PermissionHandlingResult
    {
        PermissionGranted,
        PermissionDenied,
        GoToSettings,
    }

    internal class WithPermission : IWithPermission
    {
        private readonly FluentPermissionsService _fluentPermissionsService;
        private readonly IPermissions _permissionsManager;
        private readonly IDeviceSettingsService _deviceSettingsService;
        private readonly IDevicePermissionsUtilsService _utilsService;
        private readonly ILocationPermissionService _locationPermissionService;
        /// <summary>
        /// Each public constructor sets only one of these two; ExecuteAction prefers _action when
        /// both are non-null.
        /// </summary>
        private readonly Action _action;
        private readonly Func<Task> _task;
        /// <summary>
        /// Null until With is called; Execute and And throw while it is still null.
        /// </summary>
        private Permission[] _permissions;
        private readonly IPermissionConfig _defaultConfig;
        private ExplainPopupConfig _explainPopupConfig;
        private NotAllowedPopupConfig _notAllowedPopupConfig;

        /// <summary>
        /// Shared setup that copies the service's collaborators; the public constructors chain to
        /// it and then store the action.
        /// </summary>
        private WithPermission(FluentPermissionsService fluentPermissionsService)
        {
            this._fluentPermissionsService = fluentPermissionsService;
            _permissionsManager = _fluentPermissionsService.PermissionsManager;
            _deviceSettingsService = _fluentPermissionsService.DeviceSettingsService;
            _utilsService = _fluentPermissionsService.UtilsService;
            _locationPermissionService = _fluentPermissionsService.LocationPermissionService;
            _defaultConfig = _fluentPermissionsService.DefaultConfig;
        }

        internal WithPermission(FluentPermissionsService fluentPermissionsService, Action action)
            : this(fluentPermissionsService)
        {
            _action = action;
        }

        internal WithPermission(FluentPermissionsService fluentPermissionsService, Func<Task> task)
            : this(fluentPermissionsService)
        {
            _task = task;
        }

        public IWithPermission With(Permission permission)
        {
            // Replaces the permissions from any earlier With call instead of adding to them.
            _permissions = new[] { permission };
            return this;
        }

        public IWithPermission With(params Permission[] permissions)
        {
            _permissions = permissions;
            return this;
        }

        /// <summary>
        /// Applies to every permission of this chain. An empty or whitespace title or message
        /// suppresses the popup altogether.
        /// </summary>
        public IWithPermission WithExplainPopupAs(string title, string message)
        {
            _explainPopupConfig = new ExplainPopupConfig(message, title);
            return this;
        }

        public IWithPermission WithNotAllowedPopupAs(string notAllowedMessage, string notAllowedTitle, string notAllowedOkButton, string notAllowedCancelButton)
        {
            _notAllowedPopupConfig = new NotAllowedPopupConfig(notAllowedMessage, notAllowedTitle, notAllowedOkButton, notAllowedCancelButton);
            return this;
        }

        /// <summary>
        /// The returned behavior keeps the current permission array, so a later With on this chain
        /// does not change it.
        /// </summary>
        public ICheckingBehavior And()
        {
            CheckAnyPermissionIsDefined();
            return new CheckingBehavior(_fluentPermissionsService, this, _permissions);
        }

        public Task<bool> Execute()
        {
            CheckAnyPermissionIsDefined();
            return HandleWithPermissions(_permissions);
        }

        /// <summary>
        /// Stops at the first permission that is not granted and returns its result. For example,
        /// with Camera then Location, a denied Camera means Location is never checked. An empty
        /// array returns PermissionGranted.
        /// </summary>
        internal async Task<PermissionHandlingResult> CheckPermissions(params Permission[] permissions)
        {
            foreach (var permission in permissions)
            {
                var result = await CheckPermission(permission);
                if (result != PermissionHandlingResult.PermissionGranted)
                {
                    return result;
                }
            }
            return PermissionHandlingResult.PermissionGranted;
        }

        internal async Task<PermissionHandlingResult> CheckPermission(Permission permission)
        {
            // The status is read before any popup or request, so HandlePermissionStatus sees the
            // state as it was before this check.
            var permissionStatus = await _permissionsManager.CheckPermissionStatusAsync(permission);
            // A chain-level override wins over the default. The default config's
            // ExplainPopupConfig is dereferenced without a null check.
            var explainPopupConfig = _explainPopupConfig ?? _defaultConfig.ExplainPopupConfig;

            // The explanation is shown before the disabled-location test, so both popups can
            // appear in a single check.
            var suggestMessageShown = await ShowPermissionExplainMessageIfNeeded(permission, explainPopupConfig.Title, explainPopupConfig.Message);
            if (permission == Permission.Location && permissionStatus == PermissionStatus.Disabled)
            {
                await _utilsService.ShowMessageWithKeys("GPSAuthorizationRequiredTitle", "GPSAuthorizationRequiredMessage");
                // The system must give access to GPS, it is not allowed to do that in code.
                // So after display popup, Suggestion return a deny response to the Application
                return PermissionHandlingResult.PermissionDenied;
            }

            return await HandlePermissionStatus(permission, permissionStatus, suggestMessageShown);
        }

        internal async Task<PermissionHandlingResult> HandlePermissionStatus(Permission permission, PermissionStatus permissionStatus, bool suggestMessageShown)
        {
            // A status that is already Granted skips the request entirely, because the && below
            // short-circuits.
            bool permissionHasNotBeenGranted = permissionStatus != PermissionStatus.Granted;
            if (permissionHasNotBeenGranted && !await RequestPermission(permission))
            {
                // Settings are offered only when all three conditions hold: the status was known
                // before the request, no explanation was shown in this check, and the platform no
                // longer asks for a rationale. For example, Denied with no explanation and a false
                // rationale shows the popup, while Unknown never does.
                if (permissionStatus != PermissionStatus.Unknown && !suggestMessageShown && !await _permissionsManager.ShouldShowRequestPermissionRationaleAsync(permission))
                {
                    var notAllowedPopupConfig = _notAllowedPopupConfig ?? _defaultConfig.NotAllowedPopupConfig;
                    var response = await _utilsService.ShowNotAllowedPopup(notAllowedPopupConfig.Message, notAllowedPopupConfig.Title, notAllowedPopupConfig.OkButton, notAllowedPopupConfig.CancelButton);
                    // Refusing the popup falls through to PermissionDenied.
                    if (response)
                    {
                        return PermissionHandlingResult.GoToSettings;
                    }
                }

                return PermissionHandlingResult.PermissionDenied;
            }
            return PermissionHandlingResult.PermissionGranted;
        }

        /// <summary>
        /// Runs the synchronous action when present, otherwise awaits the async one; with neither
        /// set it does nothing.
        /// </summary>
        internal async Task ExecuteAction()
        {
            if (_action != null)
            {
                _action();
            }
            else if (_task != null)
            {
                await _task();
            }
        }

        /// <summary>
        /// Only GoToSettings opens settings, and it then returns false without waiting or
        /// rechecking, unlike CheckingBehavior.WaitSettingsResult.
        /// </summary>
        private async Task<bool> HandleWithPermissions(params Permission[] permissions)
        {
            var result = await CheckPermissions(permissions);
            if (result == PermissionHandlingResult.PermissionGranted)
            {
                await ExecuteAction();
                return true;
            }

            if (result == PermissionHandlingResult.GoToSettings)
            {
                _deviceSettingsService.OpenApplicationSettings();
            }

            return false;
        }

        /// <summary>
        /// Every entry of the returned map must be Granted; an empty map counts as granted.
        /// </summary>
        private async Task<bool> RequestPermission(Permission permission)
        {
            try
            {
                var results = await _locationPermissionService.RequestPermissionAsync(permission);
                foreach (var result in results)
                {
                    if (result.Value != PermissionStatus.Granted)
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (TaskCanceledException)
            {
                // This situation can happend when the service is used in a Plugin by the main project
                // and the plugin callback is called while the application is in the background
                // So, in this case the plugin callback is called after the request and the cancel call occurs after the user has given back the focus to the Application
                // In this case, we can return an error and wait for the next call to acquire the permission
                return false;
            }
        }

        private async Task<bool> ShowPermissionExplainMessageIfNeeded(Permission permission, string explainTitle, string explainMessage)
        {
            // Queried before the request, separately from the later rationale query in
            // HandlePermissionStatus.
            var shouldShowRequestPermissionRationale = await _permissionsManager.ShouldShowRequestPermissionRationaleAsync(permission);
            if (shouldShowRequestPermissionRationale && !string.IsNullOrWhiteSpace(explainMessage) && !string.IsNullOrWhiteSpace(explainTitle))
            {
                await _utilsService.ShowMessage(explainTitle, explainMessage);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Guards both Execute and And; an empty array passes this check.
        /// </summary>
        private void CheckAnyPermissionIsDefined()
        {
            if (_permissions == null)
            {
                throw new ArgumentException("Permissions should be defined by calling With() method first");
            }
        }
    }
}
