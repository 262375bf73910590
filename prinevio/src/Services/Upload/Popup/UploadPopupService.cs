/*
 * Shows upload image popups through the shared popup service: two single-button error notices and
 * one two-button confirmation before leaving the preview. Each method builds a PopupConfiguration
 * from an image name and localized title, message and button texts, then awaits the popup.
 */
using System.Threading.Tasks;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Popups;

namespace prinevio.Sources.Services.Upload.Popup
{
    public class UploadPopupService : IUploadPopupService
    {
        private readonly IPopupService _popupService;

        public UploadPopupService(IPopupService popupService)
        {
            _popupService = popupService;
        }

        /// <summary>
        /// The popup result is discarded; callers only await completion.
        /// </summary>
        public async Task ShowGetDocumentTechnicalError()
        {
            var configuration = new PopupConfiguration(
                "illustration_error_popup_man.png",
                AppResources.UploadGetDocumentTechnicalErrorPopupTitle,
                AppResources.UploadGetDocumentTechnicalErrorPopupMessage,
                AppResources.UploadGetDocumentTechnicalErrorPopupButton);

            await _popupService.ShowImagePopup(configuration);
        }

        /// <summary>
        /// Returns true only when the user picks the second button, the one given the OK text. The
        /// cancel button or any other result gives false.
        /// </summary>
        public async Task<bool> ShowPreviewBackConfirmation()
        {
            var configuration = new PopupConfiguration(
                "illustration_confirmation_popup_man",
                AppResources.UploadPreviewBackToEditPopupTitle,
                AppResources.UploadPreviewBackToEditPopupMessage,
                AppResources.UploadPreviewBackToEditPopupCancelButton,
                AppResources.UploadPreviewBackToEditPopupOkButton);

            var result = await _popupService.ShowImagePopup(configuration);
            return result == PopupResult.Button2;
        }

        public async Task ShowPreviewValidationError()
        {
            var configuration = new PopupConfiguration(
                "illustration_error_popup_man.png",
                AppResources.UploadPreviewValidateErrorPopupTitle,
                AppResources.UploadPreviewValidateErrorPopupMessage,
                AppResources.UploadPreviewValidateErrorPopupButton);

            await _popupService.ShowImagePopup(configuration);
        }
    }
}
