/*
 * Shows the technical-error popup for mail: a fixed illustration, a localized title and message,
 * and one Ok button. It returns the popup service's task, so awaiting it waits on whatever that
 * call does.
 */
using System.Threading.Tasks;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Popups;

namespace prinevio.Sources.Services.Mail.Popup
{
    public class MailPopupService : IMailPopupService
    {
        readonly IPopupService _popupService;

        public MailPopupService(IPopupService popupService)
        {
            _popupService = popupService;
        }

        public Task ShowUnavailableErrorPopup()
        {
            var popupConfiguration = new PopupConfiguration(
                imageSource: "illustration_error_popup_woman.png",
                title: AppResources.MailGetMailTechnicalErrorPopupTitle,
                message: AppResources.MailGetMailTechnicalErrorPopupMessage,
                new[] {AppResources.Ok});

            return _popupService.ShowImagePopup(popupConfiguration);
        }
    }
}
