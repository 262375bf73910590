/*
 * Hosts the camera scanner view in a full-screen page and drives its capture cycle. Start shows a
 * one-time advice popup, starts the camera and awaits a picture, then passes the file path and
 * whether the picture was automatic to the caller's callback. Navigation, app sleep/resume and
 * appearing/disappearing events stop or restart the camera, while the isLeavingScanner delegate
 * keeps OnAppearing from restarting it when the caller is closing the scanner. A manual shot is
 * signalled through a TaskCompletionSource that TakePicture completes in its finally block.
 * Dispose detaches the handlers the constructor attaches to the shared services.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.DocumentScanner.Components;
using SeldeTo.DocumentScanner.Services;
using SeldeTo.DocumentScanner.Services.Internal;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Core;
using NormeZo.DI;
using NormeZo.Forms.Extras.Navigations;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Views.Popups;
using NormeZo.Utils.Commands;
using Plugin.Settings.Abstractions;

namespace SeldeTo.DocumentScanner.Pages
{
    /// <summary>
    /// A document scanner page.
    /// </summary>
    public partial class CameraScannerPage : ContentPage, IDisposable
    {
        private static readonly ILogger _logger = Log.ForContext<CameraScannerPage>();
        /// <summary>
        /// Settings key for whether the advice popup still has to be shown; it reads as true when
        /// absent and is set to false just before the popup first appears.
        /// </summary>
        public const string SHOULD_SHOW_POPUP_KEY = "CAMERA_SCANNER_HELP_SHOULD_SHOW_HELP_POPUP_KEY";

        /// <summary>
        /// Receives (path, isTakeAutomatically); a null path with false means the user closed the
        /// scanner without a picture.
        /// </summary>
        private readonly Func<string, bool, Task> _callback;
        private readonly Func<bool> _isLeavingScanner;
        private readonly Func<Exception, Task> _onErrorCallback;
        private readonly INavigationService _navigationService;
        private readonly IDeviceOrientationService _deviceOrientationService;
        private readonly IBareApplicationLifeCycle _applicationLifeCycle;
        private readonly IDocumentScannerTracker _tracker;
        private readonly IFormsPopupManager _popupManager;
        private readonly ISettings _settings;

        /// <summary>
        /// Stays true until Start first runs, so OnAppearing skips starting the camera on first
        /// display; that first start comes from the constructor's queued Start or from the
        /// navigation and lifecycle handlers.
        /// </summary>
        private bool isFirstStart;
        private bool _disposed;

        /// <summary>
        /// Non-null only while a manual capture is awaited; TakePicture reads it to tell a manual
        /// picture from an automatic one.
        /// </summary>
        private TaskCompletionSource<object> _tcsTakeManualPicture;

        private Func<IPopup> _introPopupProvider;

        /// <summary>
        /// Init a new instance of <see cref="CameraScannerPage"/> class.
        /// </summary>
        public CameraScannerPage(Style cameraScannerStyle, Func<IPopup> introPopupProvider,
            string filename, Func<string, bool, Task> callback,
            Func<Exception, Task> onErrorCallback, Func<bool> isLeavingScanner)
        {
            isFirstStart = true;
            _navigationService = DependencyResolver.Current.Resolve<INavigationService>();
            _applicationLifeCycle = DependencyResolver.Current.Resolve<IBareApplicationLifeCycle>();

            // The tracker is optional: every use goes through ?. so the page works when it is not
            // registered.
            if (DependencyResolver.Current.IsRegistered<IDocumentScannerTracker>())
            {
                _tracker = DependencyResolver.Current.Resolve<IDocumentScannerTracker>();
            }

            _deviceOrientationService = DependencyService.Resolve<IDeviceOrientationService>();
            _popupManager = DependencyResolver.Current.Resolve<IFormsPopupManager>();
            _settings = DependencyResolver.Current.Resolve<ISettings>();

            _introPopupProvider = introPopupProvider;
            _callback = callback;
            _onErrorCallback = onErrorCallback;
            _isLeavingScanner = isLeavingScanner;

            _tracker?.StartTakingPictures();

            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);

            InitializeComponent();
            
            MyCameraScanner.FileName = filename;
            MyCameraScanner.Style = cameraScannerStyle;
            // Close cancels any pending capture before reporting (null, false), so the caller
            // treats the scan as abandoned.
            MyCameraScanner.CloseCommand = new ExclusiveCommand(async () =>
            {
                MyCameraScanner.CancelTakePicture();
                _tracker?.CancelingTakingPictures();

                await _callback(null, false);
            }, "CameraScannerCommands");

            // Creating the TaskCompletionSource before TakeManualPicture lets TakePicture, when
            // its pending capture returns, see a non-null source, report the picture as manual and
            // complete the source in its finally block; this command then clears the field. If the
            // await throws TaskCanceledException, only a warning is logged.
            MyCameraScanner.ManualButtonCommand = new ExclusiveCommand(async () =>
            {
                _tcsTakeManualPicture = new TaskCompletionSource<object>();
                MyCameraScanner.TakeManualPicture();
                try
                {
                    await _tcsTakeManualPicture.Task;
                    _tcsTakeManualPicture = null;
                }
                catch (TaskCanceledException)
                {
                    _logger.Warn("Manuel picture taking has been canceled.");
                }
            }, "CameraScannerCommands");

            // Bind events
            MyCameraScanner.CameraError += HandleOnCameraError;
            MyCameraScanner.FlashModeChanged += HandleOnCameraFlashModeChanged;
            MyCameraScanner.CaptureModeChanged += HandleOnCameraCaptureModeChanged;
            // These services are resolved from the container rather than owned by the page, so the
            // subscriptions are removed in Dispose.
            _navigationService.PageChanged += HandleOnNavigationPageChanged;
            _navigationService.PageChanging += HandleOnNavigationPageChanging;
            _applicationLifeCycle.OnAppSleep += HandleOnApplicationLifeCycleOnAppSleep;
            _applicationLifeCycle.OnAppResume += HandleOnApplicationLifeCycleOnAppResume;

            // Start camera at once if possible
            StartCameraAtOnceIfPossible();
        }

        private void HandleOnCameraFlashModeChanged(CameraFlashMode flashMode)
        {
            _tracker?.FlashChanged(flashMode);
        }

        private void HandleOnCameraCaptureModeChanged(CameraCaptureMode captureMode)
        {
            _tracker?.CaptureModeChanged(captureMode);
        }

        /// <summary>
        /// Start taking picture The first time page is appearing if possible i.e. if the user does not need to see the advice popup.
        /// </summary>
        private void StartCameraAtOnceIfPossible()
        {
            // On Android nothing is started here; the first start waits for a later event such as
            // the PageChanged handler.
            if (Device.RuntimePlatform == Device.Android) return;

            // If we must show advice popup, postpone
            if (ShouldShowIntroPopup()) return;

            // Popup should not be displayed first time, start camera
            MainThread.Enqueue(Start);
        }

        /// <summary>
        /// Awaits one capture from the scanner view. A cancelled capture only logs a warning; the
        /// finally completes any manual-capture source so the manual command's await ends even when
        /// capture is cancelled. A null path skips the callback, though the tracker still records
        /// the picture.
        /// </summary>
        private async Task TakePicture()
        {
            try
            {
                bool isTakeAutomatically = false;

                string path = await MyCameraScanner.TakePicture();

                // Example: after the manual button the field is non-null, so PictureTaken(false)
                // runs and the callback gets false; with no button press both get true.
                if (_tcsTakeManualPicture == null)
                {
                    isTakeAutomatically = true;
                    _tracker?.PictureTaken(true);
                }
                else
                {
                    isTakeAutomatically = false;
                    _tracker?.PictureTaken(false);
                }

                if (path != null)
                {
                    await _callback(path, isTakeAutomatically);
                }
            }
            catch (TaskCanceledException)
            {
                _logger.Warn("Picture taking has been canceled.");
            }
            finally
            {
                _tcsTakeManualPicture?.TrySetResult(null);
            }
        }

        /// <summary>
        /// Start the camera, show advice popup on the first start.
        /// </summary>
        private async Task Start()
        {
            // Cleared first so later OnAppearing calls may start the camera.
            isFirstStart = false;

            // The popup is awaited before the camera starts, so the camera stays off while it is
            // shown.
            await ShowAdvicePopupOnce();

            if (!MyCameraScanner.IsStart)
            {
                MyCameraScanner.Start();
            }

            // Skipping when a capture is already pending avoids a second TakePicture when Start
            // runs again, for example on resume.
            if (!MyCameraScanner.IsPendingTakePicture)
            {
                await TakePicture();
            }
        }

        /// <summary>
        /// Stop the camera..
        /// </summary>
        private void Stop()
        {
            // Cancelling before stopping makes a pending TakePicture end with cancellation.
            MyCameraScanner.CancelTakePicture();
            MyCameraScanner.Stop();
        }

        #region Overrides

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Orientation events are listened to only while the page is visible; the current
            // orientation is applied at once with false as second argument, while later changes
            // pass true.
            _deviceOrientationService.RealOrientationChanged += HandleDeviceRealOrientationChanged;
            _deviceOrientationService.EnableEvents();
            MyCameraScanner.SetDeviceOrientation(_deviceOrientationService.CurrentOrientation, false);

            // No start on first appearance, which the constructor or navigation handles, or when
            // the caller is leaving, such as returning from the preview after accepting a picture.
            if (isFirstStart || _isLeavingScanner()) return;

            await Start();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            _deviceOrientationService.DisableEvents();
            _deviceOrientationService.RealOrientationChanged -= HandleDeviceRealOrientationChanged;

            if (MyCameraScanner.IsStart)
            {
                Stop();
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // SafeArea
            Padding = this.On<iOS>().SafeAreaInsets();
        }

        #endregion

        #region Event handlers

        private void HandleDeviceRealOrientationChanged(object sender, RealOrientationChangedEventArgs args)
        {
            _logger.Debug("Orientation changed: {0}", args.RealOrientation);

            MyCameraScanner.SetDeviceOrientation(args.RealOrientation, true);
        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press instead of letting the platform navigate.
            if(_popupManager.HasPopupDisplayed())
            {
                // Discard android back button because otherwise if we accept we cannot close the advice popup first
                return true;
            }

            // Reports (null, false) on the main thread as the close command does, but without
            // calling CancelTakePicture first.
            MainThread.InvokeAsync(async () =>
            {
                _tracker?.CancelingTakingPictures();

                await _callback(null, false);
            });
            return true;
        }
        #endregion

        #region IDisposable support

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The _disposed flag makes repeated calls do nothing; handlers are detached and the
        /// scanner view disposed only when called through Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Unbind
                    _navigationService.PageChanged -= HandleOnNavigationPageChanged;
                    _navigationService.PageChanging -= HandleOnNavigationPageChanging;
                    _applicationLifeCycle.OnAppSleep -= HandleOnApplicationLifeCycleOnAppSleep;
                    _applicationLifeCycle.OnAppResume -= HandleOnApplicationLifeCycleOnAppResume;
                    _deviceOrientationService.DisableEvents();
                    _deviceOrientationService.RealOrientationChanged -= HandleDeviceRealOrientationChanged;
                    MyCameraScanner.FlashModeChanged -= HandleOnCameraFlashModeChanged;
                    MyCameraScanner.CaptureModeChanged -= HandleOnCameraCaptureModeChanged;
                    MyCameraScanner.CameraError -= HandleOnCameraError;

                    MyCameraScanner.Dispose();
                }

                _disposed = true;
            }
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Forwards the camera error's exception to the caller-supplied error callback.
        /// </summary>
        private async void HandleOnCameraError(object sender, CameraErrorEventArgs args)
        {
            await _onErrorCallback(args.Exception);
        }

        private void HandleOnNavigationPageChanging(NavigationChangeEventArgs args)
        {
            // Stops the camera as soon as navigation starts leaving this page.
            if (args.OldPage == this)
            {
                Stop();
            }
        }

        private async void HandleOnNavigationPageChanged(NavigationChangeEventArgs args)
        {
            if (args.NewPage == this)
            {
                await Start();
            }
        }

        private void HandleOnApplicationLifeCycleOnAppSleep(long activeTime)
        {
            // Compares types rather than instances, so any CameraScannerPage on top counts as
            // current.
            if (_navigationService.Current?.Page?.GetType() == GetType())
            {
                Stop();
            }
        }

        private async void HandleOnApplicationLifeCycleOnAppResume(long sleepTime, EventArgs args)
        {
            if (_navigationService.Current?.Page?.GetType() == GetType())
            {
                await Start();
            }
        }

        #endregion

        #region Advice Popup management

        /// <summary>
        /// Check if we should show or not the popup.
        /// </summary>
        /// <returns>bool</returns>
        private bool ShouldShowIntroPopup() => _settings.GetValueOrDefault(SHOULD_SHOW_POPUP_KEY, true);

        /// <summary>
        /// Display advice popup depending on the user has already seen it
        /// </summary>
        private async Task ShowAdvicePopupOnce()
        {
            // With no provider the popup is never shown and the setting is left unchanged.
            if (_introPopupProvider == null)
            {
                return;
            }

            if (ShouldShowIntroPopup())
            {
                // The flag is saved before showing, so the popup appears once even if the app
                // stops while it is open.
                _settings.AddOrUpdateValue(SHOULD_SHOW_POPUP_KEY, false);
                await ShowIntroPopup();
            }
        }

        private async Task<bool> ShowIntroPopup()
        {
            var popup = _introPopupProvider();
            // The popup's bool result is returned, but ShowAdvicePopupOnce discards it.
            return await _popupManager.Show<bool>(popup);
        }
        #endregion
    }
}
