/*
 * Three upload popups; only the preview back confirmation returns a result, a boolean.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Upload.Popup
{
    public interface IUploadPopupService
    {
        Task ShowGetDocumentTechnicalError();
        Task<bool> ShowPreviewBackConfirmation();
        Task ShowPreviewValidationError();
    }
}
