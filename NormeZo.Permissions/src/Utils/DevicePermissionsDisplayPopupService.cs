/*
 * Shows permission popups through the dialog manager. The info popup has a single localized OK
 * button. The request popup has two caller-given buttons, and the user's choice comes back as a
 * bool.
 */
using System.Threading.Tasks;
using NormeZo.Dialogs;
using NormeZo.Localization;

namespace NormeZo.Permissions.Utils
{
    public class DevicePermissionsDisplayPopupService : IDevicePermissionsDisplayPopupService
    {
        private readonly IDialogManager _dialogManager;
        private readonly ILocalizationResxProvider _localizationResxProvider;

        public DevicePermissionsDisplayPopupService(IDialogManager dialogManager, ILocalizationResxProvider localizationResxProvider)
        {
            _dialogManager = dialogManager;
            _localizationResxProvider = localizationResxProvider;
        }

        public Task ShowInfoPopup(string title, string message)
        {
            var okTitle = _localizationResxProvider.GetString("PopupPermissionExplainPopupButton");
            // The button text comes from a localization key, so callers pass only title and
            // message. The dialog manager takes the message before the title, the reverse of this
            // method's order.
            return _dialogManager.ShowMessageAsync(message, title, okTitle, 1000);
        }

        public Task<bool> ShowRequestPopup(string title, string message, string okButton, string cancelButton)
        {
            return _dialogManager.ShowMessageAsync(message, title, okButton, cancelButton, 1000);
        }
    }
}
