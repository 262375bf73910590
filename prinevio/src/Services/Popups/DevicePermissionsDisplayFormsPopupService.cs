/*
 * Shows device-permission popups through the shared popup service, with the same permission image
 * for both kinds. The info popup has a single acknowledge button. The request popup reports true
 * only when the user picks the OK button.
 */
using System.Threading.Tasks;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Res;
using NormeZo.Permissions.Utils;

namespace prinevio.Sources.Services.Popups
{
    public class DevicePermissionsDisplayFormsPopupService : IDevicePermissionsDisplayPopupService
    {
        private readonly IPopupService _popupService;
        
        public DevicePermissionsDisplayFormsPopupService(IPopupService popupService)
        {
            _popupService = popupService;
        }

        /// <inheritdoc/>
        public Task ShowInfoPopup(string title, string message)
        {
            // Setting HasCancelButton to false leaves the explain button as the only one, and
            // MainButtonIndex 0 points at it.
            var popupBuilder = new PopupConfiguration(
                UIConstants.PERMISSION_POPUP_IMAGE,
                title,
                message,
                AppResources.PopupPermissionExplainPopupButton
            )
            {
                HasCancelButton = false,
                MainButtonIndex = 0
            };

            return _popupService.ShowImagePopup(popupBuilder);
        }

        /// <inheritdoc/>
        public async Task<bool> ShowRequestPopup(string title, string message, string okButton, string cancelButton)
        {
            // The cancel label is passed before the OK label, so OK becomes Button2. That is why
            // the result below is compared with Button2. Any other result gives false.
            var popupBuilder = new PopupConfiguration(
                UIConstants.PERMISSION_POPUP_IMAGE,
                title,
                message,
                cancelButton,
                okButton
            );

            return await _popupService.ShowImagePopup(popupBuilder) == PopupResult.Button2;
        }
    }
}
