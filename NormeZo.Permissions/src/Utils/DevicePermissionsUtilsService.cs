/*
 * Shows permission-related popups and sends the user to system settings. Every settings variant
 * first shows the not-allowed popup, using localized defaults for any null text. If the user
 * accepts, it opens either application or notification settings, and the AndWaitForResult variants
 * then wait until the app regains focus before returning. The returned bool is the user's choice
 * in the popup, not whether a permission was granted. The message helpers show an info popup with
 * given texts or with texts looked up by localization key.
 */
using System.Threading.Tasks;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice.Settings;
using NormeZo.Localization;

namespace NormeZo.Permissions.Utils
{
    public class DevicePermissionsUtilsService : IDevicePermissionsUtilsService
    {
        /// <summary>
        /// Selects which settings page the shared private routines open after the user accepts.
        /// </summary>
        enum Open
        {
            ApplicationSettings,
            NotificationSettings,
        }

        private readonly IDevicePermissionsDisplayPopupService _displayPopupService;
        private readonly IDeviceSettingsService _deviceSettingsService;
        private readonly ILocalizationResxProvider _localizationResxProvider;
        private readonly IBareApplicationLifeCycle _applicationLifeCycle;
        /// <summary>
        /// Built lazily by the ApplicationHelper property and then reused for every wait.
        /// </summary>
        private ApplicationHelper _applicationHelper;

        public DevicePermissionsUtilsService(
            IDevicePermissionsDisplayPopupService displayPopupService,
            IDeviceSettingsService deviceSettingsService,
            ILocalizationResxProvider localizationResxProvider,
            IBareApplicationLifeCycle applicationLifeCycle)
        {
            _displayPopupService = displayPopupService;
            _deviceSettingsService = deviceSettingsService;
            _localizationResxProvider = localizationResxProvider;
            _applicationLifeCycle = applicationLifeCycle;
        }

        /// <summary>
        /// Returns as soon as settings are opened, without waiting for the user to come back.
        /// </summary>
        public Task<bool> ShowApplicationSettingsPopup(string notAllowedMessage = null, string notAllowedTitle = null, string notAllowedOkButton = null, string notAllowedCancelButton = null)
        {
            return ShowSettingsPopup(Open.ApplicationSettings, notAllowedMessage, notAllowedTitle, notAllowedOkButton, notAllowedCancelButton);
        }

        public Task<bool> ShowApplicationSettingsPopupAndWaitForResult(string notAllowedMessage = null, string notAllowedTitle = null, string notAllowedOkButton = null, string notAllowedCancelButton = null)
        {
            return ShowSettingsPopupAndWaitForResult(Open.ApplicationSettings, notAllowedMessage, notAllowedTitle, notAllowedOkButton, notAllowedCancelButton);
        }

        public Task<bool> ShowNotificationSettingsPopup(string notAllowedMessage = null, string notAllowedTitle = null, string notAllowedOkButton = null, string notAllowedCancelButton = null)
        {
            return ShowSettingsPopup(Open.NotificationSettings, notAllowedMessage, notAllowedTitle, notAllowedOkButton, notAllowedCancelButton);
        }

        public Task<bool> ShowNotificationSettingsPopupAndWaitForResult(string notAllowedMessage = null, string notAllowedTitle = null, string notAllowedOkButton = null, string notAllowedCancelButton = null)
        {
            return ShowSettingsPopupAndWaitForResult(Open.NotificationSettings, notAllowedMessage, notAllowedTitle, notAllowedOkButton, notAllowedCancelButton);
        }

        /// <summary>
        /// Each null argument is replaced on its own. For example, passing only a message keeps it
        /// and takes the title and both buttons from localization. An empty string is kept as
        /// given.
        /// </summary>
        public Task<bool> ShowNotAllowedPopup(string notAllowedMessage, string notAllowedTitle, string notAllowedOkButton, string notAllowedCancelButton)
        {
            notAllowedTitle = notAllowedTitle ?? _localizationResxProvider.GetString("PopupPermissionNotAllowedTitle");
            notAllowedMessage = notAllowedMessage ?? _localizationResxProvider.GetString("PopupPermissionNotAllowedMessage");
            notAllowedOkButton = notAllowedOkButton ?? _localizationResxProvider.GetString("PopupGotoSystemParametersButton");
            notAllowedCancelButton = notAllowedCancelButton ?? _localizationResxProvider.GetString("PopupDontGotoSystemParametersButton");

            // True means the user tapped the ok button; the caller decides what follows.
            return _displayPopupService.ShowRequestPopup(notAllowedTitle, notAllowedMessage, notAllowedOkButton, notAllowedCancelButton);
        }

        public Task ShowMessage(string title, string message)
        {
            return _displayPopupService.ShowInfoPopup(title, message);
        }

        /// <summary>
        /// Both keys are looked up before display, and the texts go through the same info popup as
        /// ShowMessage.
        /// </summary>
        public Task ShowMessageWithKeys(string titleKey, string messageKey)
        {
            var title = _localizationResxProvider.GetString(titleKey);
            var message = _localizationResxProvider.GetString(messageKey);
            return ShowMessage(title, message);
        }

        private ApplicationHelper ApplicationHelper => _applicationHelper ?? (_applicationHelper = new ApplicationHelper(_applicationLifeCycle));

        /// <summary>
        /// A declined popup opens nothing and returns false.
        /// </summary>
        private async Task<bool> ShowSettingsPopup(Open openingTarget, string notAllowedMessage, string notAllowedTitle, string notAllowedOkButton, string notAllowedCancelButton)
        {
            var response = await ShowNotAllowedPopup(notAllowedMessage, notAllowedTitle, notAllowedOkButton, notAllowedCancelButton);
            if (response)
            {
                if (openingTarget == Open.ApplicationSettings)
                {
                    _deviceSettingsService.OpenApplicationSettings();
                }
                else
                {
                    _deviceSettingsService.OpenNotificationSettings();
                }
            }

            return response;
        }

        /// <summary>
        /// Same steps as ShowSettingsPopup plus a focus wait; a refusal returns at once without
        /// waiting.
        /// </summary>
        private async Task<bool> ShowSettingsPopupAndWaitForResult(Open openingTarget, string notAllowedMessage, string notAllowedTitle, string notAllowedOkButton, string notAllowedCancelButton)
        {
            var response = await ShowNotAllowedPopup(notAllowedMessage, notAllowedTitle, notAllowedOkButton, notAllowedCancelButton);
            if (response)
            {
                if (openingTarget == Open.ApplicationSettings)
                {
                    _deviceSettingsService.OpenApplicationSettings();
                }
                else
                {
                    _deviceSettingsService.OpenNotificationSettings();
                }

                // Waiting here lets callers recheck state after the user has returned from
                // settings, as PushPermissionService does.
                await ApplicationHelper.WaitForIncomingAppFocus();
            }

            return response;
        }
    }
}
