/*
 * Builds a summary PDF for a user and a status-update confirmation, then opens it, with the work
 * running under the storage permission. The generator comes from the Xamarin.Forms
 * DependencyService. Permissions, the temporary path and opening the file go through injected
 * services. The file name fixed at construction is used for the path lookup, the generation and
 * the opening.
 */
using SeldeTo.Core.Permissions;
using prinevio.Sources.Model.User;
using prinevio.Sources.Services.StatusUpdate.Dto;
using prinevio.Sources.Services.Storage;
using Plugin.Permissions.Abstractions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace prinevio.Sources.Services.Pdf.Impl
{
    /// <summary>
    ///  Service de génération d'un PDF
    /// </summary>
    public class PdfGeneratorService : IPdfGeneratorService
    {
        private readonly IDevicePermissionsService _devicePermissionsService;
        private readonly IPdfGenerator _pdfGen;
        private readonly IPdfHelper _pdfHelper;
        private readonly ITempStorageService _tempStorage;
        private string _filename;

        public PdfGeneratorService(IDevicePermissionsService devicePermissionsService, IPdfHelper pdfHelper, ITempStorageService tempStorage, string filename)
        {
            _filename = filename;
            // Resolved from the Xamarin.Forms DependencyService rather than injected, so this is
            // whatever IPdfGenerator the platform registered.
            _pdfGen = DependencyService.Get<IPdfGenerator>();
            _tempStorage = tempStorage;
            _pdfHelper = pdfHelper;
            _devicePermissionsService = devicePermissionsService;
        }

        public async Task GenerateAndOpenSummary(IPeUser user, StatusUpdateConfirmationDto confirmationDto)
        {
            // The whole body runs through DoWithPermission with Permission.Storage, because the
            // PDF is written to a temporary storage path and then opened from it.
            await _devicePermissionsService.DoWithPermission(async () => {
                var path = "";
                // Path lookup and PDF generation run on a background task. The lambda assigns the
                // captured path, which is read only after the await completes.
                await Task.Run(() =>
                {
                    path = _tempStorage.GetFullPathForName(_filename, "summary");
                    _pdfGen.GenerateSummary(path, _filename, user, confirmationDto);
                });
                // The PDF is opened only after generation has finished. This runs in the
                // permission callback rather than on the background task.
                _pdfHelper.OpenPdf(path, _filename);
            }, Permission.Storage);
        }
    }
}
