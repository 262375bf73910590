/*
 * Runs the upload-progress screen. Init makes a fresh cancellation source and completion source,
 * then starts the upload-then-conversion sequence without awaiting it. The sequence updates
 * ProgressStatusLabel and runs the two model calls one after the other, keeping each phase on
 * screen for at least two seconds. When both finish, it moves forward in the flow, unless
 * cancellation was requested or the abort popup is open. The back action, the cancel command and a
 * lost connection all cancel through UploadCancellationTokenSource and return to the previous
 * page, while each exception type maps to its own tracker event.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Model.Upload.Exceptions;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Upload;
using NormeZo.CrossDevice;
using NormeZo.Dialogs;
using NormeZo.LoggerFacade;
using NormeZo.Net.ConnectionInfo;
using NormeZo.Time.NodaTime;
using NormeZo.Utils.Commands;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.Progress
{
    public class UploadProgressViewModel : UploadViewModelBase, IDisposable
    {
        private readonly Model.Upload.IUploadModel _uploadModel;

        private readonly IDialogManager _dialogManager;

        /// <summary>
        /// Reset to empty by Init and changed only by a conversion failure that carries a non-blank
        /// status; read through ErrorStatus.
        /// </summary>
        private string _errorStatus;
        private readonly UploadProgressPageTracker _tracker;
        private string _progressStatusLabel;
        private ExclusiveCommand _cancelCommand;
        private readonly IConnectivityInfoService _connectivityInfoService;
        private bool _disposed;

        /// <summary>
        /// True only while the abort confirmation from InternalGoBack is open, so a sequence that
        /// finishes meanwhile sets NeedNavigateToAfterCancelPopupIsHide instead of navigating.
        /// </summary>
        public bool CancelPopupIsShowing { get; set; }
        public bool NeedNavigateToAfterCancelPopupIsHide { get; set; }
        /// <summary>
        /// Completed with null once upload and conversion both succeed; InternalGoBack checks its
        /// task to decide whether to carry out a deferred navigation.
        /// </summary>
        public TaskCompletionSource<object> UploadTaskCompletionSource { get; set; }
        /// <summary>
        /// Replaced on every Init and shared by every cancel path: the connection popup, the
        /// confirmed abort and Dispose.
        /// </summary>
        public CancellationTokenSource UploadCancellationTokenSource { get; set; }

        private readonly ILogger Logger = Log.ForContext<UploadProgressViewModel>();

        public UploadProgressViewModel(ISessionManager session,
                                       ILoginNavigationService navigationService,
                                       UploadProgressPageTracker tracker,
                                       Model.Upload.IUploadModel uploadModel,
                                       IDialogManager dialogManager,
                                       IConnectivityInfoService connectivityInfoService,
                                       IUploadFlowStateManager uploadFlowStateManager)
            : base(session, navigationService, uploadFlowStateManager)
        {
            _uploadModel = uploadModel;
            _dialogManager = dialogManager;
            _connectivityInfoService = connectivityInfoService;
            _tracker = tracker;
        }

        public void Init()
        {
            _errorStatus = string.Empty;
            // Null on the first call, hence the null-conditional; on later calls the previous
            // source is disposed before being replaced.
            UploadCancellationTokenSource?.Dispose();
            UploadCancellationTokenSource = new CancellationTokenSource();
            UploadTaskCompletionSource = new TaskCompletionSource<object>();
            // Not awaited, so Init returns at once; failures are caught inside
            // StartUploadAndConversion rather than surfacing here.
            StartUploadAndConversion().ConfigureAwait(false);
        }

        public override void OnChildAppearing()
        {
            SendEvent();
            // The subscription stays until GoBackToSelectionPage or NavigateToPreviewPage removes
            // it.
            AddListeners();
        }

        public UploadConversionData ConversionData => UploadFlowStateManager.Context.ConversionData;

        private void AddListeners()
        {
            _connectivityInfoService.IsConnectedChanged += HandleIsConnectedChanged;
        }

        private void RemoveListeners()
        {
            _connectivityInfoService.IsConnectedChanged -= HandleIsConnectedChanged;
        }

        private void HandleIsConnectedChanged()
        {
            // Only a change to disconnected is acted on; a reconnection is ignored. The popup is
            // queued on the main thread because the event may be raised elsewhere.
            if (!_connectivityInfoService.IsConnected())
            {
                MainThread.Enqueue(NoConnectionPopup);
            }
        }

        private async Task NoConnectionPopup()
        {
            await _dialogManager.ShowMessageAsync(AppResources.HomeServiceUnavailablePopupMessage,
                                                  AppResources.HomeServiceUnavailablePopupTitle,
                                                  AppResources.HomeServiceUnavailablePopupButton,
                                                  1000);
            // Cancelled only after the user dismisses the message, so the running phase fails with
            // a cancellation that its catch blocks route onward.
            UploadCancellationTokenSource.Cancel();
            await GoBackToSelectionPage();

        }
        public override string Title => AppResources.UploadProgressPageTitle;

        private void SendEvent()
        {
            _tracker.PageLaunched(this);
        }

        private async Task GoBackToSelectionPage()
        {
            // Navigation and listener removal happen only while this page is current, so a call
            // made after the page has been left does nothing.
            if (NavigationService.Current.PageKey == "UploadProgressPage")
            {
                await UploadFlowStateManager.GoToPrevious();
                RemoveListeners();
            }
        }

        public override async Task GoBack()
        {
            _tracker.GoBackButtonClicked(this);
            await InternalGoBack();
        }

        private async Task InternalGoBack()
        {
            // Set before the popup awaits, so a sequence that completes during it defers
            // navigation to the branch below.
            CancelPopupIsShowing = true;

            bool canGoBack = await _dialogManager.ShowMessageAsync(AppResources.UploadProgressPageAbordUploadPopupMessage,
                                                                   AppResources.UploadProgressPageAbordUploadPopupTitle,
                                                                   AppResources.UploadProgressPageAbordUploadPopupOkButton,
                                                                   AppResources.UploadProgressPageAbordUploadPopupCancelButton,
                                                                   1000);
            CancelPopupIsShowing = false;
            if (canGoBack)
            {
                UploadCancellationTokenSource.Cancel();
                _tracker.CancelButtonClicked(this);
                await GoBackToSelectionPage();
            }
            else
            {
                // The user chose to stay. If the work finished while the popup was open, the
                // deferred move to the next page happens here; otherwise the sequence will
                // navigate by itself when it completes.
                if (UploadTaskCompletionSource.Task.IsCompleted && NeedNavigateToAfterCancelPopupIsHide)
                {
                    await NavigateToPreviewPage();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Marked first, so later calls do nothing.
                _disposed = true;
                if (disposing)
                {
                    UploadCancellationTokenSource.Dispose();
                }
            }
        }

        private async Task NavigateToPreviewPage()
        {
            RemoveListeners();
            _tracker.NextButtonClicked(this);
            await UploadFlowStateManager.GoToNext();
        }

        private async Task AddDelayIfConversionTooFast(DateTime startTime)
        {
            // Example: a phase that took 500 ms waits another 1500 ms, while one that took 2500 ms
            // adds no wait.
            var elapsedTime = (int)(CurrentClock.UtcNow - startTime).TotalMilliseconds;
            if (elapsedTime < 2000)
            {
                await CurrentClock.TimeService.AsyncDelay(2000 - elapsedTime);
            }
        }

        internal async Task StartUploadAndConversion()
        {
            try
            {
                // Conversion waiting starts only after the upload call has returned.
                await StartUpload(UploadFlowStateManager.Context.ConversionData);
                await StartConversion();

                // TrySetResult does not throw if the source is already completed.
                UploadTaskCompletionSource.TrySetResult(null);

                // The abort popup is open, so navigation is left to InternalGoBack once the user
                // picks an answer.
                if (CancelPopupIsShowing)
                {
                    NeedNavigateToAfterCancelPopupIsHide = true;

                    return;
                }
                NeedNavigateToAfterCancelPopupIsHide = false;
                // If an abort or a lost connection already cancelled the work, that path handles
                // the navigation, so none is done here.
                if (!UploadCancellationTokenSource.IsCancellationRequested)
                {
                    await NavigateToPreviewPage();
                }

            }
            catch (TaskCanceledException e)
            {
                // Caught before OperationCanceledException, from which it derives. This branch
                // only reports the error and does not navigate.
                Logger.Info("UploadProgressViewModel->StartUploadAndConversion : upload or conversion canceled by user : {0}",
                            e.Message, e);
                _tracker.ErrorReceived(this);
            }
            catch (OperationCanceledException opException)
            {
                // Any other cancellation is treated as a network or timeout problem, and the flow
                // goes back to the previous page.
                Logger.Info("UploadProgressViewModel->StartUploadAndConversion : no network or timeout : {0}",
                            opException.Message, opException);
                await GoBackToSelectionPage();
                _tracker.ErrorReceived(this);
            }
            catch (UploadConversionFailedException conversionException)
            {
                Logger.Info("UploadProgressViewModel->StartUploadAndConversion : conversion failed : {0}",
                            conversionException.Message, conversionException);
                await GoBackToSelectionPage();
                // A blank status leaves the previous value, which is empty after Init.
                if (!string.IsNullOrWhiteSpace(conversionException.Status))
                    _errorStatus = conversionException.Status;
                _tracker.ErrorReceived(this);
            }
            catch (TimeoutException)
            {
                // Reported through its own tracker event, and nothing is logged.
                _tracker.TimeoutReceived(this);
                await GoBackToSelectionPage();
            }
            catch (Exception anotherException)
            {
                // Catch-all: it is logged as an error, and the flow returns to the previous page.
                Logger.Error("UploadProgressViewModel->StartUploadAndConversion : cannot submit documents : {0}",
                                anotherException.Message, anotherException);
                await GoBackToSelectionPage();
                _tracker.ErrorReceived(this);
            }
        }

        private async Task StartUpload(UploadConversionData data)
        {
            ProgressStatusLabel = AppResources.UploadInprogressLabel;

            // Captured locally so the error path checks the same source whose token was passed,
            // even if Init replaces the property meanwhile.
            var tokenSource = UploadCancellationTokenSource;
            try
            {
                var startTime = CurrentClock.UtcNow;

                // One model call both sends the files and starts the conversion; StartConversion
                // then waits for its result.
                await _uploadModel.UploadFilesAndStartConversion(data, tokenSource.Token)
                                  .ConfigureAwait(false);
                await AddDelayIfConversionTooFast(startTime);
            }
            catch (OperationCanceledException)
            {
                Logger.Info("UploadProgressViewModel->StartUpload : UploadFilesAndStartConversion was cancelled by user");
                // Rethrown without a popup so StartUploadAndConversion can classify it.
                throw;
            }
            catch (Exception)
            {
                // Other failures show the error popup unless cancellation was already requested,
                // then rethrow so the outer handler reports the error and navigates back.
                await ShowErrorIfNotCancelled(tokenSource);
                throw;
            }
        }

        private async Task StartConversion()
        {
            ProgressStatusLabel = AppResources.UploadConversionInprogressLabel;

            var tokenSource = UploadCancellationTokenSource;
            try
            {
                var startTime = CurrentClock.UtcNow;

                // Waits on the same cancellation token, so an abort stops this wait as well.
                await _uploadModel.WhenConversionDone(tokenSource.Token)
                                  .ConfigureAwait(false);
                await AddDelayIfConversionTooFast(startTime);
            }
            catch (OperationCanceledException)
            {
                Logger.Info("UploadProgressViewModel->StartConversion : WhenConversionDone was cancelled by user");
                throw;
            }
            catch (Exception)
            {
                await ShowErrorIfNotCancelled(tokenSource);
                throw;
            }
        }

        private Task ShowErrorIfNotCancelled(CancellationTokenSource tokenSource)
        {
            // A null source is treated as not cancelled, so the popup is shown.
            if (tokenSource?.IsCancellationRequested == true)
            {
                return Task.CompletedTask;
            }

            return _dialogManager.ShowMessageAsync(AppResources.UploadConvertionFailedErrorPopupMessage,
                                                   AppResources.UploadConvertionFailedErrorPopupTitle,
                                                   AppResources.UploadConvertionFailedErrorPopupButton,
                                                   1000);
        }

        public string ProgressStatusLabel
        {
            get => _progressStatusLabel;
            // MvvmLight's Set updates the field and raises PropertyChanged only when the value
            // differs.
            set => Set(() => ProgressStatusLabel, ref _progressStatusLabel, value);
        }

        /// <summary>
        /// Built once, on first access. It records a cancel click, then reuses InternalGoBack, so
        /// it shows the same abort confirmation and follows the same outcomes as GoBack.
        /// </summary>
        public ExclusiveCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new ExclusiveCommand(async () =>
        {
            _tracker.CancelButtonClicked(this);
            await InternalGoBack();
        }, "default"));

        /// <summary>
        /// Empty unless a conversion failure supplied a non-blank status since the last Init.
        /// </summary>
        public string ErrorStatus => _errorStatus;
    }
}
