/*
 * Shows the two session logout popups through the shared popup service and turns the pressed
 * button into a result. The change-user popup answers yes or no. The disconnection popup
 * distinguishes erase, disconnect and cancel, and reports the first two choices to the disconnect
 * tracker before returning.
 */
using System.Threading.Tasks;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Popups;

namespace prinevio.Sources.Services.Session.Popups
{
    public class SessionPopupService : ISessionPopupService
    {
        private readonly IPopupService _popupService;
        private readonly IValterenDisconnectPopupTracker _tracker;

        public SessionPopupService(IPopupService popupService, IValterenDisconnectPopupTracker tracker)
        {
            _popupService = popupService;
            _tracker = tracker;
        }

        /// <inheritdoc cref="ISessionPopupService.ShowValterenDisconnectDuringChangeUserPopup" />
        public async Task<bool> ShowValterenDisconnectDuringChangeUserPopup()
        {
            // The cancel label comes before the OK label, so confirming is Button2 and every other
            // result gives false.
            var popupConfig = new PopupConfiguration("popup_logout",
                                                     AppResources.PopupLogOutTitle,
                                                     AppResources.PopupLogOutMessage,
                                                     AppResources.PopupLogOutButtonCancelLabel,
                                                     AppResources.PopupLogOutButtonOkLabel);

            return await _popupService.ShowImagePopup(popupConfig) == PopupResult.Button2;
        }

        /// <inheritdoc cref="ISessionPopupService.ShowValterenDisconnectionPopup" />
        public async Task<ValterenDisconnectPopupResult> ShowValterenDisconnectionPopup()
        {
            var popupConfig = new PopupConfiguration("popup_logout",
                                                     AppResources.ValterenDisconnectPopupTitle,
                                                     AppResources.ValterenDisconnectPopupMessage,
                                                     AppResources.ValterenDisconnectPopupEraseIDs,
                                                     AppResources.ValterenDisconnectPopupDisconnect);

            // Button1 carries the erase-IDs label and Button2 the disconnect label. Each is logged
            // to the tracker before the result is returned. Any other PopupResult gives CANCEL
            // without calling the tracker.
            switch (await _popupService.ShowImagePopup(popupConfig))
            {
                case PopupResult.Button1:
                    _tracker.LogoutClicked();
                    return ValterenDisconnectPopupResult.ERASE;

                case PopupResult.Button2:
                    _tracker.LockSessionClicked();
                    return ValterenDisconnectPopupResult.DISCONNECT;

                default:
                    return ValterenDisconnectPopupResult.CANCEL;
            }
        }
    }
}
