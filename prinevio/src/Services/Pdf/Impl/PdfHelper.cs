/*
 * Opens PDF documents through a native helper, running the work behind a storage permission
 * request and reducing the file name to a limited character set first; the byte-array overload
 * also turns an IOException into an error dialog.
 */
using SeldeTo.Core.Permissions;
using prinevio.Sources.Res;
using System;
using System.IO;
using System.Text.RegularExpressions;
using NormeZo.Dialogs;
using NormeZo.Utils.Extensions.Strings;
using NormeZo.Normalization;
using Nito.AsyncEx;

namespace prinevio.Sources.Services.Pdf.Impl
{
    public class PdfHelper : IPdfHelper
    {
        private readonly INativePdfHelper _nativePdfHelper;
        private readonly IDevicePermissionsService _devicePermissionsService;
        private readonly IDialogManager _dialogManager;

        public PdfHelper(IDevicePermissionsService devicePermissionsService, INativePdfHelper nativePdfHelper, IDialogManager dialogManager)
        {
            _nativePdfHelper = nativePdfHelper;
            _devicePermissionsService = devicePermissionsService;
            _dialogManager = dialogManager;
        }

        public void OpenPdf(string path, string name, Action completionHandler = null)
        {
            // The native call runs only inside this callback, so what happens when permission is
            // refused is up to DoWithPermission; this overload catches nothing.
            _devicePermissionsService.DoWithPermission(() =>
            {
                _nativePdfHelper.OpenPdf(path, NormalizeName(name), completionHandler);
            }, Plugin.Permissions.Abstractions.Permission.Storage);
        }

        public void OpenPdf(byte[] content, string name, Action completionHandler = null)
        {
            _devicePermissionsService.DoWithPermission(() =>
            {
                try
                {
                    var normalizeName = NormalizeName(name);
                    _nativePdfHelper.OpenPdf(content, normalizeName, completionHandler);
                }
                catch (IOException)
                {
                    // AsyncContext.Run blocks until the dialog call's task completes, so the
                    // callback returns only after the message has been handled.
                    AsyncContext.Run(() => _dialogManager.ShowMessage(AppResources.DefaultPdfErrorPopupMessage, AppResources.DefaultPdfErrorPopupTitle, AppResources.DefaultPdfErrorPopupOkButton, null));
                }
            }, Plugin.Permissions.Abstractions.Permission.Storage);
        }

        private string NormalizeName(string name)
        {
            var normalizeName = name.NormalizeWithoutDiacritics();
            // Slashes become hyphens before the filter so they survive as separators instead of
            // turning into spaces.
            normalizeName = normalizeName.Replace("/", "-");
            // Keeps letters, digits, dot, comma, hyphen and whitespace; e.g. "Report 3-B
            // (copy)!.pdf" becomes "Report 3-B  copy  .pdf", which the next step collapses to
            // "Report 3-B copy .pdf".
            normalizeName = Regex.Replace(normalizeName, "[^a-zA-Z0-9.,\\-\\s]", " ");
            normalizeName = Regex.Replace(normalizeName, "\\s{2,}", " ");
            normalizeName = normalizeName.Trim();

            return normalizeName;
        }
    }
}
