/*
 * Declares asynchronous scanning that yields a PCLStorage file for a given name, with an optional
 * async error callback, plus configuration of styles, page keys and a loading label.
 */
using System;
using System.Threading.Tasks;
using PCLStorage;
using NormeZo.UIComponents.Views.Popups;
using Xamarin.Forms;

namespace SeldeTo.DocumentScanner.Services
{
    public interface IDocumentScannerService
    {
        Task<IFile> ScanDocument(
            string filename,
            Func<Exception, Task> onError = null);

        /// <summary>
        /// The popup is passed as a factory function rather than as an instance.
        /// </summary>
        void Configure(Style documentScannerStyle, string cameraScannerPageKey,
            Func<IPopup> documentScannerPopup,
            Style documentScannerPreviewStyle, string cameraScannerPreviewPageKey, string processingLoadingLabel);
    }
}
