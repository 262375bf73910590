/*
 * Runs one document scan at a time: ScanDocument takes a semaphore, locks landscape orientation,
 * opens the camera scanner page modally and waits on a TaskCompletionSource that local callbacks
 * complete. The camera page's callback either closes the scanner with a null result or opens the
 * preview page. The preview callback returns to the scanner on rejection, or renames the accepted
 * file to the requested name, pops both pages and completes the scan with it. Camera errors go to
 * the caller's handler or, without one, fail the scan with a CameraScannerException. Configure
 * supplies the styles, page keys and popup provider that scanning uses.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PCLStorage;
using SeldeTo.DocumentScanner.Pages;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Core;
using NormeZo.CrossDevice.Internals;
using NormeZo.Forms.Extras.Navigations;
using Xamarin.Forms;
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Views.Popups;
using Color = Xamarin.Forms.Color;

namespace SeldeTo.DocumentScanner.Services
{
    /// <inheritdoc cref="IDocumentScannerService"/>
    public class DocumentScannerService : IDocumentScannerService
    {
        private static readonly ILogger Logger = Log.ForContext<DocumentScannerService>();

        private readonly INavigationService _navigationService;
        private readonly IFileSystem _fileSystem;
        private readonly IDeviceWakeLockManager _wakeLock;
        /// <summary>
        /// Admits a single scan at once; a second ScanDocument call waits until the first delivers
        /// its result or error.
        /// </summary>
        private readonly SemaphoreSlim _scanSemaphore = new SemaphoreSlim(1, 1);

        private Style _documentScannerStyle;
        private Style _documentScannerPreviewStyle;
        private Func<IPopup> _introPopupProvider;
        private string _cameraScannerPageKey;
        private string _cameraScannerPreviewPageKey;
        private string _processingLoadingLabel;
        /// <summary>
        /// Read by the camera page through the IsLeaving delegate; true while the scanner is
        /// closing so the page's OnAppearing does not restart the camera.
        /// </summary>
        private bool _isLeaving;
        /// <summary>
        /// Replaced on each scan; the callbacks complete it with TrySet methods, so only the first
        /// completion counts.
        /// </summary>
        private TaskCompletionSource<IFile> _scanDocumentTcs;

        /// <summary>
        /// Init a new instance of <see cref="DocumentScannerService"/> class
        /// </summary>
        /// <param name="navigationService">The navigation service</param>
        /// <param name="fileSystem">The file system service</param>
        public DocumentScannerService(INavigationService navigationService, IFileSystem fileSystem)
        {
            _navigationService = navigationService;
            _fileSystem = fileSystem;
            _wakeLock = DependencyService.Get<IDeviceWakeLockManager>();
        }

        /// <summary>
        /// Configure the document scanner service. 
        /// Must be called before any other call to <see cref="ScanDocument"/>
        /// </summary>
        /// <param name="documentScannerStyle">The style of the camera</param>
        /// <param name="cameraScannerPageKey">The page key of <see cref="CameraScannerPage"/></param>
        /// <param name="documentScannerPopup">The advice popup</param>
        /// <param name="documentScannerPreviewStyle">The style of the preview component</param>
        /// <param name="cameraScannerPreviewPageKey">The page key of <see cref="CameraScannerPreviewPage"/></param>
        /// <param name="processingLoadingLabel">The label to show while processing preview</param>
        public void Configure(Style documentScannerStyle, string cameraScannerPageKey,
            Func<IPopup> documentScannerPopup, Style documentScannerPreviewStyle, string cameraScannerPreviewPageKey,
            string processingLoadingLabel)
        {
            _documentScannerStyle = documentScannerStyle;
            _documentScannerPreviewStyle = documentScannerPreviewStyle;

            _cameraScannerPageKey = cameraScannerPageKey;
            _cameraScannerPreviewPageKey = cameraScannerPreviewPageKey;
            _processingLoadingLabel = processingLoadingLabel;

            _introPopupProvider = documentScannerPopup;
        }

        /// <inheritdoc />
        public async Task<IFile> ScanDocument(string filename, Func<Exception, Task> onError = null)
        {
            try
            {
                await _scanSemaphore.WaitAsync();

                _scanDocumentTcs = new TaskCompletionSource<IFile>();

                await CrossDeviceService.Device.LockOrientation(DeviceOrientation.LandscapeLeft);

                // Delay time is necessary to avoid landscape mode being ignored after locking orientation mode
                await Task.Delay(5);

                await OpenCameraScanner(filename, onError);

                // Resolves only when a callback completes the source, so the orientation lock and
                // semaphore are held for the whole scan, preview included.
                return await _scanDocumentTcs.Task;
            }
            finally
            {
                // Runs after a result, an error or an exception, restoring orientation and
                // admitting the next scan.
                CrossDeviceService.Device.UnlockOrientation();
                _scanSemaphore.Release();
            }
        }

        /// <summary>
        /// Open the document scanner.
        /// </summary>
        private async Task OpenCameraScanner(string filename, Func<Exception, Task> onError)
        {
            // A local function, so the camera page reads the current value on each call rather
            // than a copy taken at navigation.
            bool IsLeaving() => _isLeaving;

            async Task PreviewPhotoCallback(IFile newFile)
            {
                // Null means the preview was refused: only the preview modal is popped, returning
                // to the scanner page, which restarts its camera since _isLeaving is false.
                if (newFile == null)
                {
                    // Refuse to use the preview picture, return to scanner (modal will be display).
                    _isLeaving = false;
                    await _navigationService.GoBack();
                }
                else
                {
                    // Back to previous page (close modal & preview)
                    _isLeaving = true;

                    // Renames only when the name differs; for example a preview file "tmp.jpg"
                    // with filename "scan.jpg" becomes "scan.jpg", replacing any existing file. An
                    // UnauthorizedAccessException falls back to copy-then-delete; any other
                    // failure gives a null result.
                    if (!filename.Equals(newFile.Name))
                    {
                        try
                        {
                            await newFile.RenameAsync(filename, NameCollisionOption.ReplaceExisting);
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            Logger.Warn("Could not rename preview. Trying alternate rename method", ex);

                            newFile = await RenameFileAlternate(filename, newFile);
                        }
                        catch (Exception e)
                        {
                            Logger.Error("Could not rename preview.", e);

                            newFile = null;
                        }
                    }

                    // Pops the preview and scanner pages together before completing the scan.
                    await _navigationService.GoBack(2);

                    _scanDocumentTcs.TrySetResult(newFile);
                }
            }

            // Preview & image processing & overlay
            async Task Callback(string filePath, bool isTakeAutomatically)
            {
                // The wake lock is released as soon as the camera reports, with or without a
                // picture.
                _wakeLock.Release();

                if (filePath != null)
                {
                    var file = await _fileSystem.GetFileFromPathAsync(filePath);

                    // The preview page gets the style, the file, the automatic flag, the loading
                    // label and PreviewPhotoCallback to report the user's choice.
                    await _navigationService.NavigateToModal(_cameraScannerPreviewPageKey, true, _documentScannerPreviewStyle,
                        file, isTakeAutomatically, _processingLoadingLabel, (Func<IFile, Task>)PreviewPhotoCallback);
                }
                else
                {
                    // A null path means the user closed the scanner; the scan completes with null.
                    _isLeaving = true;
                    await _navigationService.GoBack();

                    _scanDocumentTcs.TrySetResult(null);
                }
            }
            
            async Task OnErrorCallback(Exception error)
            {
                // A null error returns at once, leaving the scan running and the wake lock held.
                if (error == null)
                {
                    return;
                }

                _wakeLock.Release();

                // With a caller handler, the handler runs first, then the scanner closes and the
                // scan resolves to null instead of throwing.
                if (onError != null)
                {
                    await onError?.Invoke(error);
                }
                else
                {
                    // With no caller handler the scanner is closed and the exception is passed to
                    // the scan task, so ScanDocument throws it to the caller.
                    await _navigationService.GoBack();

                    _scanDocumentTcs.TrySetException(new CameraScannerException("A camera error occurred", error));
                    return;
                }

                await _navigationService.GoBack();

                _scanDocumentTcs.TrySetResult(null);
            }
            
            // Reset on each scan so a value left by the previous scan does not stop the new page
            // from restarting its camera.
            _isLeaving = false;

            // The order matches CameraScannerPage's constructor: style, popup provider, filename,
            // callback, error callback, leaving check.
            object[] parameters =
            {
                _documentScannerStyle,
                _introPopupProvider,
                filename,
                (Func<string, bool, Task>) Callback,
                (Func<Exception, Task>)OnErrorCallback,
                (Func<bool>) IsLeaving
            };

            // Acquired before opening the scanner; Callback or OnErrorCallback releases it.
            _wakeLock.Acquire();
            await _navigationService.NavigateToModal(_cameraScannerPageKey, true, parameters);
        }

        /// <summary>
        /// Copies the file into a new file named filename in the same folder, then deletes the
        /// original; any failure is logged and gives null. A failed delete is only logged, so the
        /// copy is still returned.
        /// </summary>
        private async Task<IFile> RenameFileAlternate(string filename, IFile file)
        {
            try
            {
                var folder = await _fileSystem.GetFolderFromPathAsync(ExtractFileFolderName(file));
                var outputFile = await folder.CreateFileAsync(filename, CreationCollisionOption.ReplaceExisting);

                using (var input = await file.OpenAsync(FileAccess.Read))
                using (var output = await outputFile.OpenAsync(FileAccess.ReadAndWrite))
                    await input.CopyToAsync(output);
                
                await DeleteFile(file);

                return outputFile;
            }
            catch (Exception e)
            {
                Logger.Error("Could not rename preview with alternate method.", e);

                return null;
            }
        }

        private async Task DeleteFile(IFile file)
        {
            try
            {
                await file.DeleteAsync();
            }
            catch
            {
                Logger.Warn("Cannot delete image file : {0}", file?.Name);
            }
        }

        private string ExtractFileFolderName(IFile file)
        {
            // Cuts the path at the last occurrence of the name: "/data/scans/tmp.jpg" with Name
            // "tmp.jpg" gives "/data/scans/".
            return file.Path.Remove(file.Path.LastIndexOf(file.Name));
        }
    }
}
