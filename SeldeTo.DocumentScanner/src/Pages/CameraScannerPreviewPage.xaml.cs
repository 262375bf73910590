/*
 * Shows a captured picture and runs document processing on it once navigation makes this page
 * current. The user can switch between the original and processed image, then confirm or cancel.
 * The callback receives the shown file on confirm, or null on cancel or back, and the files not
 * handed over are deleted afterwards. Services come from the global resolver, and the tracker is
 * optional. Dispose removes the navigation and preview event handlers, so it must be called to
 * detach the page from the navigation service.
 */
using System;
using System.Threading.Tasks;
using PCLStorage;
using SeldeTo.DocumentScanner.Components;
using SeldeTo.DocumentScanner.Services.Processing;
using NormeZo.CrossDevice;
using NormeZo.DI;
using NormeZo.Dialogs.Loading;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.Tasks.Executors;
using NormeZo.Utils.Commands;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Page = Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page;

namespace SeldeTo.DocumentScanner.Pages
{
    public partial class CameraScannerPreviewPage : ContentPage, IDisposable
    {
        /// <summary>
        /// Awaited before any file is deleted. It gets the chosen file on confirm and null on
        /// cancel.
        /// </summary>
        private readonly Func<IFile, Task> _callback;
        private readonly IDocumentScannerTracker _tracker;
        private readonly ILoadingIndicatorManager _loadingIndicatorManager;
        private readonly INavigationService _navigationService;
        private readonly IDocumentProcessing _documentProcessing;
        private readonly IFile _originalFile;
        /// <summary>
        /// Null until processing finishes. It is assigned from the background task started in
        /// ProcessingPicture.
        /// </summary>
        private IFile _processedFile;
        private bool _isTakeAutomatically;
        private string _processingLoadingLabel;
        /// <summary>
        /// Ensures processing runs once, even if the page becomes current again after navigating
        /// back to it.
        /// </summary>
        private bool _isProcessed;
        private bool _disposed;

        public CameraScannerPreviewPage(
            Style cameraScannerPreviewStyle,
            IFile file,
            bool isTakeAutomatically,
            string processingLoadingLabel,
            Func<IFile, Task> callback)
        {
            _loadingIndicatorManager = DependencyResolver.Current.Resolve<ILoadingIndicatorManager>();
            _navigationService = DependencyResolver.Current.Resolve<INavigationService>();
            _documentProcessing = DependencyResolver.Current.Resolve<IDocumentProcessing>();
            // The tracker is optional, so every call to it below uses ?.
            if (DependencyResolver.Current.IsRegistered<IDocumentScannerTracker>())
            {
                _tracker = DependencyResolver.Current.Resolve<IDocumentScannerTracker>();
            }

            _callback = callback;
            _originalFile = file;
            _isTakeAutomatically = isTakeAutomatically;
            _processingLoadingLabel = processingLoadingLabel;

            _tracker?.StartPreviewPicture();

            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
            FilePreview.Style = cameraScannerPreviewStyle;
            FilePreview.File = _originalFile;

            FilePreview.CancelPreviewCommand = new ExclusiveCommand(async () => await GoBack(), "CameraScannerCommands");
            FilePreview.ConfirmPreviewCommand = new ExclusiveCommand(async () => {
                _tracker?.ConfirmPicturePreview(_isTakeAutomatically, IsProcessingFileViewing);
                await _callback(FilePreview.File);

                // Deletes only the file that was not handed to the callback. If the original was
                // chosen, the processed file (if any) is removed; otherwise the original is.
                if (FilePreview.File == _originalFile)
                {
                    await (_processedFile?.DeleteAsync() ?? Task.FromResult(0));
                }
                else
                {
                    await _originalFile.DeleteAsync();
                }
            }, "CameraScannerCommands");
            // Auto shows the processed file and any other mode shows the original. Before
            // processing completes, _processedFile is null, so Auto sets the preview file to null.
            FilePreview.ProcessingModeCommand = new ExclusiveCommand<ImageProcessingMode>(mode =>
            {
                switch (mode)
                {
                    case ImageProcessingMode.Auto:
                        FilePreview.File = _processedFile;
                        break;
                    default:
                        FilePreview.File = _originalFile;
                        break;
                }
            }, "CameraScannerCommands");
            FilePreview.ProcessingModeChanged += HandleOnProcessingModeChanged;

            _navigationService.PageChanged += HandleOnNavigationPageChanged;
            _navigationService.PageChanging += HandleOnNavigationPageChanging;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Recomputed on every size allocation, so the padding follows the iOS safe-area insets
            // after rotation.
            Padding = this.On<iOS>().SafeAreaInsets();
        }

        private void HandleOnProcessingModeChanged(ImageProcessingMode processingMode)
        {
            _tracker?.ProcessingModeChanged(processingMode);
        }

        /// <summary>
        /// Runs on every navigation to this page; the _isProcessed flag inside ProcessingPicture
        /// stops repeat work.
        /// </summary>
        private async void HandleOnNavigationPageChanged(NavigationChangeEventArgs args)
        {
            if (args.NewPage == this)
            {
                await ProcessingPicture();
            }
        }

        private void HandleOnNavigationPageChanging(NavigationChangeEventArgs args)
        {
            if (args.OldPage == this)
            {
                // Resets zoom as the user leaves, so the view starts unzoomed if the page is shown
                // again.
                FilePreview.ResetZoom();
            }
        }

        private Task ProcessingPicture()
        {
            // The flag check, the loading indicator and the FilePreview updates run on the main
            // thread, while Task.Run moves the processing itself off it.
            return MainThread.InvokeAsync(async () =>
            {
                if (_isProcessed) return;
                _isProcessed = true;

                _loadingIndicatorManager.RequestShowLoading(_processingLoadingLabel, LoadingPriority.HIGH);
                await Task.Run(async () =>
                {
                    // Processing runs through the time-constrained executor with the value 1000.
                    // The result's File becomes the processed file, and the tracker is told
                    // whether cropping happened and gets any error message.
                    _processedFile = await TaskExecutors.Current.TimeConstrained.Execute(async () =>
                    {
                        _tracker?.StartProcessingPicture();
                        var result = await _documentProcessing.Process(_originalFile);
                        _tracker?.StopProcessingPicture(result.IsCropped, result.ErrorMessage);
                        return result.File;
                    }, 1000);
                });

                // Once processing ends, the preview switches to the processed file by default, and
                // only then is the loading indicator hidden.
                FilePreview.File = _processedFile;
                _loadingIndicatorManager.RequestHideLoading();
            });
        }

        protected override bool OnBackButtonPressed()
        {
            MainThread.InvokeAsync(async () => { await GoBack(); });
            // Returning true keeps the default back navigation from running; GoBack reports the
            // cancel through the callback instead.
            return true;
        }

        /// <summary>
        /// True when the processed file is shown. Both the confirm and cancel paths report this to
        /// the tracker.
        /// </summary>
        private bool IsProcessingFileViewing => FilePreview.File == _processedFile;

        /// <summary>
        /// Tracks the cancel, passes null to the callback, and only after that deletes both files.
        /// </summary>
        private async Task GoBack()
        {
            _tracker?.CancelPicturePreview(_isTakeAutomatically, IsProcessingFileViewing);
            await _callback(null);

            await DeleteFiles();
        }

        private Task DeleteFiles()
        {
            // A missing file becomes a completed task, so WhenAll still works, and both deletions
            // run concurrently.
            var deleteOriginal = _originalFile?.DeleteAsync() ?? Task.FromResult(0);
            var deleteProcessed = _processedFile?.DeleteAsync() ?? Task.FromResult(0);
            return Task.WhenAll(deleteOriginal, deleteProcessed);
        }

        #region Track memory leaks
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the event subscriptions are released. _disposed makes later calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _navigationService.PageChanged -= HandleOnNavigationPageChanged;
                    _navigationService.PageChanging -= HandleOnNavigationPageChanging;
                    FilePreview.ProcessingModeChanged -= HandleOnProcessingModeChanged;
                }
                
                _disposed = true;
            }
        }
        #endregion
    }
}
