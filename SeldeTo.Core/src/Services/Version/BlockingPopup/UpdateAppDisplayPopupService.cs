/*
 * Shows the two app-update dialogs through the dialog manager, looking up the message, title and
 * button labels by resource key on each call. The required-update popup passes a single link
 * button and returns a plain Task. The available-update popup adds a cancel button and returns the
 * dialog manager's Task<bool>.
 */
using System.Threading.Tasks;
using NormeZo.Dialogs;
using NormeZo.Localization;

namespace SeldeTo.Core.Services.Version.BlockingPopup
{
    public class UpdateAppDisplayPopupService : IUpdateAppDisplayPopupService
    {
        private readonly IDialogManager _dialogManager;
        private readonly ILocalizationResxProvider _resMgrProvider;

        public UpdateAppDisplayPopupService(IDialogManager dialogManager, ILocalizationResxProvider resMgrProvider)
        {
            _dialogManager = dialogManager;
            _resMgrProvider = resMgrProvider;
        }

        /// <inheritdoc />
        public Task ShowUpdateRequiredPopup()
        {
            // Arguments go in the order message, title, then button labels.
            return _dialogManager.ShowMessageAsync(_resMgrProvider.GetString("PopupAppUpdateNeededMessage"),
                _resMgrProvider.GetString("PopupAppUpdateNeededTitle"),
                _resMgrProvider.GetString("PopupAppUpdateLinkButton"));
        }

        /// <inheritdoc />
        public Task<bool> ShowUpdateAvailablePopup()
        {
            return _dialogManager.ShowMessageAsync(_resMgrProvider.GetString("PopupAppUpdateAvailableMessage"),
                _resMgrProvider.GetString("PopupAppUpdateAvailableTitle"),
                _resMgrProvider.GetString("PopupAppUpdateLinkButton"),
                _resMgrProvider.GetString("PopupAppUpdateCancelButton"));
        }
    }
}
