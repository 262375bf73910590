/*
 * Upload confirmation view model that exposes only its UploadConversionData.
 */
using prinevio.Sources.Model.Upload.Data;

namespace prinevio.Sources.Pages.Upload.Confirmation
{
    public interface IUploadConfirmationViewModel
    {
        UploadConversionData ConversionData { get; }
    }
}
