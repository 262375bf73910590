/*
 * Runs a caller's action only after the device grants one or more runtime permissions, showing
 * dialogs along the way. Each public DoWithPermission overload takes its dialog texts from a
 * config object or from optional arguments and passes them to CheckPermission. It runs the sync or
 * async action only when CheckPermission returns true. CheckPermission walks the permissions in
 * order: it reads each status and may show an explain popup when the platform suggests a
 * rationale. A permission that is not already granted is requested, and a refusal may offer to
 * open the app's settings page. The first permission that is not obtained stops the walk and
 * yields false.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Settings;
using NormeZo.Dialogs;
using NormeZo.Localization;

namespace SeldeTo.Core.Permissions
{
    /// <summary>
    /// Dialog texts passed as null fall back to localized resource strings only in the not-allowed
    /// popup; a null explain text or title suppresses the explain popup entirely.
    /// </summary>
    public class DevicePermissionsService : IDevicePermissionsService
    {
        /// <summary>
        /// Used only to open the app's system settings page when the user accepts the not-allowed
        /// popup.
        /// </summary>
        private readonly IDeviceSettingsService _applicationSystemSettingsService;
        /// <summary>
        /// Supplies fallback texts and button labels looked up by resource key.
        /// </summary>
        private readonly ILocalizationResxProvider _localizationResxProvider;
        private readonly IPermissions _permissionManager;
        private readonly IDialogManager _dialogManager;

        public DevicePermissionsService(IDeviceSettingsService applicationSystemSettingsService,
                                        ILocalizationResxProvider localizationResxProvider,
                                        IDialogManager dialogManager,
                                        IPermissions permissionManager)
        {
            _applicationSystemSettingsService = applicationSystemSettingsService;
            _localizationResxProvider = localizationResxProvider;
            _permissionManager = permissionManager;
            _dialogManager = dialogManager;
        }

        /// <summary>
        /// A null config throws on the first property read, before any permission is checked; when
        /// the check fails, action is not called and false is returned.
        /// </summary>
        public async Task<bool> DoWithPermission(Action action, Permission permission, IPermissionConfig config)
        {
            var hasPermission = await CheckPermission(config.ExplainMessage,
                                                      config.ExplainTitle,
                                                      config.NotAllowedMessage,
                                                      config.NotAllowedTitle,
                                                      config.NotAllowedOkButton,
                                                      config.NotAllowedCancelButton,
                                                      permission);

            if (!hasPermission)
                return false;

            action();
            return true;
        }

        /// <summary>
        /// With every text left null, no explain popup is shown and the not-allowed popup uses the
        /// localized defaults.
        /// </summary>
        public async Task<bool> DoWithPermission(Action action, Permission permission, string explainMessage = null, 
                                                 string explainTitle = null, string notAllowedMessage = null, 
                                                 string notAllowedTitle = null, string notAllowedOkButton = null,
                                                 string notAllowedCancelButton = null)
        {
            var hasPermission = await CheckPermission(explainMessage,
                                                      explainTitle,
                                                      notAllowedMessage,
                                                      notAllowedTitle,
                                                      notAllowedOkButton,
                                                      notAllowedCancelButton,
                                                      permission);

            if (!hasPermission)
                return false;

            action();
            return true;
        }

        /// <summary>
        /// Checks every listed permission with no custom texts; an empty array skips the loop in
        /// CheckPermission, so action runs and true is returned.
        /// </summary>
        public async Task<bool> DoWithPermission(Func<Task> action, params Permission[] permission)
        {
            var hasPermission = await CheckPermission(null, null, 
                                                      null, null, 
                                                      null, null, 
                                                      permission);

            if (!hasPermission)
                return false;

            await action();
            return true;
        }

        /// <summary>
        /// The action is awaited, so an exception it throws reaches the caller instead of becoming
        /// false.
        /// </summary>
        public async Task<bool> DoWithPermission(Func<Task> action, Permission permission, IPermissionConfig config)
        {
            var hasPermission = await CheckPermission(config.ExplainMessage,
                                                      config.ExplainTitle,
                                                      config.NotAllowedMessage,
                                                      config.NotAllowedTitle,
                                                      config.NotAllowedOkButton,
                                                      config.NotAllowedCancelButton,
                                                      permission);

            if (!hasPermission)
                return false;

            await action();
            return true;
        }

        public async Task<bool> DoWithPermission(Func<Task> action, Permission permission, string explainMessage = null, 
                                                 string explainTitle = null, string notAllowedMessage = null, 
                                                 string notAllowedTitle = null, string notAllowedOkButton = null,
                                                 string notAllowedCancelButton = null)
        {
            var hasPermission = await CheckPermission(explainMessage,
                                                      explainTitle,
                                                      notAllowedMessage,
                                                      notAllowedTitle,
                                                      notAllowedOkButton,
                                                      notAllowedCancelButton,
                                                      permission);

            if (!hasPermission)
                return false;

            await action();
            return true;
        }

        /// <summary>
        /// Example: for [Camera, Location] where Camera is Granted and Location is Disabled, Camera
        /// passes the granted check, then Location shows the GPS popup and the method returns
        /// false.
        /// </summary>
        private async Task<bool> CheckPermission(string explainMessage, string explainTitle, string notAllowedMessage,
                                                string notAllowedTitle, string notAllowedOkButton,
                                                 string notAllowedCancelButton, params Permission[] permissions)
        {
            // Holds whether the explain popup was shown for the permission currently being
            // processed; it is reassigned on each iteration.
            bool hasMessagedOnce = false;
            foreach (var permission in permissions)
            {
                // The status is read before the explain popup and the request, so the later checks
                // compare against the state as it was before asking.
                var status = await _permissionManager.CheckPermissionStatusAsync(permission);

                // The explain popup runs before the Disabled and Granted checks, so it can appear
                // even for a permission that is then not requested.
                hasMessagedOnce = await ShowPermissionExplainMessageIfNeeded(permission, explainMessage, explainTitle);

                // Disabled location is handled as switched-off location services: no request is
                // made and the whole check fails.
                if (status == PermissionStatus.Disabled && permission == Permission.Location)
                {
                    ShowGPSDisabledPopup();
                    return false;
                }

                if (status == PermissionStatus.Granted)
                    continue;

                // Requests only this one permission; false means it was not granted.
                bool isAccepted = await AskForRequestPermission(permission);

                if (isAccepted)
                    continue;

                // Skips the not-allowed popup when the status was Unknown before asking, or when
                // the explain popup was just shown for this permission.
                if (status != PermissionStatus.Unknown && hasMessagedOnce == false)
                {
                    await ShowNotAllowedPermissionIfNeeded(permission, notAllowedMessage, notAllowedTitle, notAllowedOkButton, notAllowedCancelButton);
                }

                // One refusal ends the walk; permissions later in the array are neither checked
                // nor requested.
                return false;
            }

            return true;
        }

        /// <summary>
        /// All texts come from localized resource keys, and the button reuses the explain popup's
        /// label.
        /// </summary>
        private async Task ShowGPSDisabledPopup()
        {
            await _dialogManager.ShowMessageAsync(_localizationResxProvider.GetString("GPSAuthorizationRequiredMessage"),
                                                  _localizationResxProvider.GetString("GPSAuthorizationRequiredTitle"),
                                                  _localizationResxProvider.GetString("PopupPermissionExplainPopupButton"),
                                                  priority: 1000);
        }

        /// <summary>
        /// Only Granted counts as accepted; every other status returns false.
        /// </summary>
        private async Task<bool> IsPermissionAccepted(Permission permission)
        {
            var status = await _permissionManager.CheckPermissionStatusAsync(permission);
            return status == PermissionStatus.Granted;
        }

        private async Task<bool> ShowPermissionExplainMessageIfNeeded(Permission permission, string explainMessage, string explainTitle)
        {
            // The platform's rationale hint gates the popup, and both texts must also be non-null;
            // otherwise nothing is shown and false is returned.
            var shouldShowPopup = await _permissionManager.ShouldShowRequestPermissionRationaleAsync(permission);
            if (!shouldShowPopup || explainMessage == null || explainTitle == null)
                return false;

            string explainButton = _localizationResxProvider.GetString("PopupPermissionExplainPopupButton");

            // Returning true here tells CheckPermission to skip the not-allowed popup if this
            // permission is then refused.
            await _dialogManager.ShowMessageAsync(explainMessage, explainTitle, explainButton, priority: 1000);
            return true;
        }

        /// <summary>
        /// Requests all given permissions in one call and returns true only if every returned
        /// status is Granted; an empty result dictionary yields true.
        /// </summary>
        private async Task<bool> AskForRequestPermission(params Permission[] permissions)
        {
            var dictionary = await _permissionManager.RequestPermissionsAsync(permissions);

            foreach(var pair in dictionary)
                if (pair.Value != PermissionStatus.Granted)
                    return false;

            return true;
        }

        private async Task ShowNotAllowedPermissionIfNeeded(Permission permission, string notAllowedMessage,
                                                      string notAllowedTitle, string okButton, string cancelButton)
        {
            // When the rationale hint is true, the method returns without any popup; the settings
            // prompt appears only when the hint is false.
            bool shouldShowPopup = await _permissionManager.ShouldShowRequestPermissionRationaleAsync(permission);
            if (shouldShowPopup == true)
                return;

            // Each null text is replaced on its own, so a caller can override only some of them.
            notAllowedMessage = notAllowedMessage ?? _localizationResxProvider.GetString("PopupPermissionNotAllowedMessage");
            notAllowedTitle = notAllowedTitle ?? _localizationResxProvider.GetString("PopupPermissionNotAllowedTitle");
            okButton = okButton ?? _localizationResxProvider.GetString("PopupGotoSystemParametersButton");
            cancelButton = cancelButton ?? _localizationResxProvider.GetString("PopupDontGotoSystemParametersButton");

            // The boolean result of the two-button dialog is taken as the user's choice to open
            // settings.
            bool gotoSystemParameters = await _dialogManager.ShowMessageAsync(notAllowedMessage,
                                                                              notAllowedTitle,
                                                                              okButton,
                                                                              cancelButton,
                                                                              priority: 1000);

            // Opening settings is not awaited and does not change the result; CheckPermission
            // still returns false afterwards.
            if (gotoSystemParameters)
                _applicationSystemSettingsService.OpenApplicationSettings();
        }
    }
}
