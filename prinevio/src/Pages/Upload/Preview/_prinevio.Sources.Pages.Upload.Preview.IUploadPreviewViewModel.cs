/*
 * Upload preview view model contract: the UploadConversionData shown, a content title, a settable
 * DocumentConfirmed flag, and validate, edit and open PDF commands.
 */
using System.Windows.Input;
using prinevio.Sources.Model.Upload.Data;

namespace prinevio.Sources.Pages.Upload.Preview
{
    public interface IUploadPreviewViewModel
    {
        UploadConversionData ConversionData { get; }
        string ContentTitle { get; }
        bool DocumentConfirmed { get; set; }

        ICommand ValidateCommand { get; }
        ICommand EditCommand { get; }
        ICommand OpenPdfCommand { get; }
    }
}
