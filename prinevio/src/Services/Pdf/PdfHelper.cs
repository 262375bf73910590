/*
 * Opens PDF documents through the native helper after turning the requested name into a restricted
 * character set. The byte-array overload catches IOException and the disk-space exception and
 * shows a matching image popup on the main thread instead. The path overload catches nothing, so
 * its failures reach the caller. Both overloads forward the optional completion handler unchanged.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using NormeZo.CrossDevice;
using NormeZo.Normalization;
using prinevio.Sources.Exceptions;
using prinevio.Sources.Pages.Popups.Configuration;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Popups;

namespace prinevio.Sources.Services.Pdf
{
    public class PdfHelper : IPdfHelper
    {
        private readonly INativePdfHelper _nativePdfHelper;
        private readonly IPopupService _popupService;
        
        public PdfHelper(
            INativePdfHelper nativePdfHelper,
            IPopupService popupService)
        {
            _nativePdfHelper = nativePdfHelper;
            _popupService = popupService;
        }

        /// <summary>
        /// Catches no exceptions, unlike the byte-array overload, so any failure from the native
        /// helper reaches the caller.
        /// </summary>
        public void OpenPdf(string path, string name, Action completionHandler = null)
        {
            _nativePdfHelper.OpenPdf(path, NormalizeName(name), completionHandler);
        }
        
        public void OpenPdf(byte[] content, string name, Action completionHandler = null)
        {
            try
            {
                // Normalizing inside the try means an IOException raised here is also turned into
                // the error popup.
                var normalized = NormalizeName(name);
                _nativePdfHelper.OpenPdf(content, normalized, completionHandler);
            }
            catch (IOException)
            {
                var configuration = new PopupConfiguration(
                        "illustration_error_popup_man.png",
                        AppResources.DefaultPdfErrorPopupTitle,
                        AppResources.DefaultPdfErrorPopupMessage,
                        AppResources.DefaultPdfErrorPopupOkButton);
                // The popup is shown through MainThread.Invoke because this method may be called
                // off the UI thread. The returned task is not awaited, so OpenPdf returns without
                // waiting for the user.
                MainThread.Invoke(() => _popupService.ShowImagePopup(configuration));
            }
            catch (InsufficientAvailableDiskSpaceException)
            {
                var configuration = new PopupConfiguration(
                        "illustration_error_popup_man.png",
                        AppResources.InsufficientDiskSpaceForDownloadErrorPopupTitle,
                        AppResources.InsufficientDiskSpaceForDownloadErrorPopupMessage,
                        AppResources.InsufficientDiskSpaceForDownloadErrorPopupButton);
                MainThread.Invoke(() => _popupService.ShowImagePopup(configuration));
            }
        }

        /// <summary>
        /// A null name gives "document". Otherwise the steps run in this order: '/' becomes '-',
        /// then any character outside letters, digits, '.', ',', '-' and whitespace becomes a
        /// space, then runs of two or more whitespace characters collapse to one space, then the
        /// ends are trimmed. For example, if the first step yields "Report/Q3: final!", the result
        /// is "Report-Q3  final " before collapsing and "Report-Q3 final" at the end. A name made
        /// only of removed characters gives an empty string.
        /// </summary>
        private string NormalizeName(string name)
        {
            if (name == null) { return "document"; }

            var res = name.NormalizeWithoutDiacritics();
            res = res.Replace("/", "-");
            res = Regex.Replace(res, @"[^a-zA-Z0-9.,\-\s]", " ");
            res = Regex.Replace(res, @"\s{2,}", " ");
            res = res.Trim();
            return res;
        }
    }
}
