/*
 * Builds the configuration for two error popups and hands it to the popup service. Each
 * configuration has an illustration, a title, a message and one button label from the app
 * resources. The popup service's task is returned so callers can await the popup.
 */
using System.Threading.Tasks;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Services.Popups;
using static prinevio.Sources.Res.AppResources;


namespace prinevio.Sources.Services.AppointmentMaking
{
    public class AppointmentMakingPopupService : IAppointmentMakingPopupService
    {
        private readonly IPopupService _popupService;

        public AppointmentMakingPopupService(IPopupService popupService)
        {
            _popupService = popupService;
        }

        /// <summary>
        /// The single button uses a dedicated PDF-unavailable label rather than the shared Ok
        /// resource.
        /// </summary>
        public Task ShowDownloadPdfErrorPopup()
        {
            var configuration = new PopupConfiguration(
                imageSource: "illustration_error_popup_woman.png",
                title: PopupUnavailablePdfTitle,
                message: PopupUnavailablePdfMessage,
                PopupUnavailablePdfButtonLabel
            );

            return _popupService.ShowImagePopup(configuration);
        }

        /// <summary>
        /// This popup appears after a failed cancellation. Unlike the PDF popup, it uses a
        /// different illustration and the shared Ok label.
        /// </summary>
        public Task ShowCancelFailedErrorPopup()
        {
            var configuration = new PopupConfiguration(
                imageSource: "illustration_error_popup_man.png",
                title: AppointmentDetailsCancelFailedErrorTitle,
                message: AppointmentDetailsCancelFailedErrorMessage,
                Ok
            );

            return _popupService.ShowImagePopup(configuration);
        }
    }
}
