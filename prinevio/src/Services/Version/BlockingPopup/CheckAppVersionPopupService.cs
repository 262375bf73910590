/*
 * Shows the app update popups, using a shared image and resource texts, through the injected popup
 * service.
 */
using SeldeTo.Core.Services.Version.BlockingPopup;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Popups;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Version.BlockingPopup
{
    public class CheckAppVersionPopupService : IUpdateAppDisplayPopupService
    {
        private readonly IPopupService _popupService;

        public CheckAppVersionPopupService(IPopupService popupService)
        {
            _popupService = popupService;
        }

        public Task ShowUpdateRequiredPopup()
        {
            // The required-update popup has only the update link button, with no cancel button and
            // no Android back dismissal, so the user can't close it another way.
            var popupConfiguration = new PopupConfiguration(UIConstants.UPDATE_APP_POPUP_IMAGE, AppResources.PopupAppUpdateNeededTitle, AppResources.PopupAppUpdateNeededMessage, new[] { AppResources.PopupAppUpdateLinkButton })
            {
                HasCancelButton = false,
                CanBeDismissedWithAndroidBackButton = false
            };

            return _popupService.ShowImagePopup(popupConfiguration);
        }

        public async Task<bool> ShowUpdateAvailablePopup()
        {
            var popupConfiguration = new PopupConfiguration(
                    UIConstants.UPDATE_APP_POPUP_IMAGE,
                    AppResources.PopupAppUpdateAvailableTitle,
                    AppResources.PopupAppUpdateAvailableMessage,
                    new[] { AppResources.PopupAppUpdateCancelButton, AppResources.PopupAppUpdateLinkButton });

            var result = await _popupService.ShowImagePopup(popupConfiguration);

            // Buttons are listed cancel first and update link second, so true means only that the
            // user chose to update; cancel or any other result gives false.
            return result == PopupResult.Button2;
        }
    }
}
