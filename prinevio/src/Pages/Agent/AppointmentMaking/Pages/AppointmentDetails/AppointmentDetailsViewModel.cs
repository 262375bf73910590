/*
 * Backs the appointment details page. It holds one Appointment, derives from it the type flags and
 * labels the page binds to, and runs the page's commands: open the map, add to calendar, open the
 * video link or its help PDF, and cancel. Init must run before the page appears, because
 * OnAppearing reads Appointment.Type. While the page is visible, an app resume reloads the
 * appointment. For a same-day Visio appointment with no link yet, a 60-second timer polls until a
 * link arrives. The cancel flow is tied to _cancelAppointmentCts: every other command and GoBack
 * cancel it, so late results of a cancellation stop touching the UI.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails.Components;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Utils;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Res;
using prinevio.Sources.Services.AppointmentMaking;
using prinevio.Sources.Services.AppointmentMaking.ActionSheets;
using SeldeTo.Core.ActionsManager;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pdf;
using prinevio.Sources.Services.StatusBars;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Maps;
using NormeZo.LoggerFacade;
using NormeZo.Time.NodaTime;
using NormeZo.Utils.Commands;
using Timer = System.Timers.Timer;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails
{
    public class AppointmentDetailsViewModel : PeViewModelBase, IAppointmentDetailsViewModel
    {
        private readonly ILogger Logger = Log.ForContext<AppointmentDetailsViewModel>();

        private readonly IAppConfiguration _appConfiguration;
        private readonly IBareApplicationLifeCycle _applicationLifeCycle;
        private readonly IMapService _mapService;
        private readonly ISelectCancelReasonActionSheetService _actionSheetService;
        private readonly IAppointmentMakingPopupService _popupService;
        private readonly IDeviceService _deviceService;
        private readonly IAppointmentMakingManager _manager;
        private readonly IModalActionsManager _modalActionManager;
        private readonly IAppointmentDetailsPageTracker _tracker;
        private readonly IStatusBarPilotService _statusBarPilot;
        private readonly IPdfHelper _pdfHelper;

        /// <summary>
        /// Set once the fetch of cancellation reasons has been started, so later appearances after
        /// the same Init do not start it again. Init clears it.
        /// </summary>
        bool _hasCancelationReasonsBeenRefreshed;
        /// <summary>
        /// Replaced by a new source each time the cancel command runs. Its token gates the later UI
        /// steps of that run, and the other commands, GoBack and Dispose act on the latest one.
        /// </summary>
        internal CancellationTokenSource _cancelAppointmentCts;

        /// <summary>
        /// Fires every 60000 ms and repeats because AutoReset is true. It stops when the page
        /// disappears or when TryRefreshLink receives a non-empty link.
        /// </summary>
        private readonly Timer _refreshVisioLinkTimer;

        public static readonly string CANCEL_APPOINTMENT_COMMAND_DOMAIN = "CancelAppointmentCommandDomain";

        /// <summary>
        /// Recomputed on every read from the resource format and the configured app name, so it
        /// raises no change notification of its own.
        /// </summary>
        public string AppointmentDetailsAccessVisioButtonSubtextLabel => string.Format(AppResources.AppointmentDetailsAccessVisioButtonSubtextLabel, _appConfiguration.PrdvlAppVisioName);

        public AppointmentDetailsViewModel(ISessionManager session,
                                           ILoginNavigationService navigationService,
                                           IAppConfiguration appConfiguration,
                                           IBareApplicationLifeCycle applicationLifeCycle,
                                           IMapService mapService,
                                           ISelectCancelReasonActionSheetService actionSheetService,
                                           IAppointmentMakingPopupService popupService,
                                           IDeviceService deviceService,
                                           IAppointmentMakingManager manager,
                                           IModalActionsManager modalActionManager,
                                           IAppointmentDetailsPageTracker tracker,
                                           IStatusBarPilotService statusBarPilot,
                                           IPdfHelper pdfHelper) : base (session, navigationService)
        {
            _appConfiguration = appConfiguration;
            _applicationLifeCycle = applicationLifeCycle;
            _mapService = mapService;
            _actionSheetService = actionSheetService;
            _popupService = popupService;
            _deviceService = deviceService;
            _manager = manager;
            _modalActionManager = modalActionManager;
            _tracker = tracker;
            _statusBarPilot = statusBarPilot;
            _pdfHelper = pdfHelper;
            // 60000 ms gives one minute between link refresh attempts. The timer is created
            // stopped and is started only from OnAppearing.
            _refreshVisioLinkTimer = new Timer(60000) { AutoReset = true };
        }

        public void Init(Appointment appointment)
        {
            // The loading view starts in LOADED and its load action returns LOADED at once, so a
            // loading state appears only while RefreshAppointment sets it.
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction, currentLoadingState: LoadingState.LOADED);
            // Assigning Appointment runs UpdateData, so every derived label and flag is ready
            // before the page appears.
            Appointment = appointment;
            _hasCancelationReasonsBeenRefreshed = false;
            IsGettingCancelReasons = false;
        }

        #region page life cycle

        public override void OnAppearing()
        {
            _statusBarPilot.ForceRefreshCurrentStatusBarConfiguration();
            base.OnAppearing();

            _tracker.PageLaunched(Appointment.Type);

            if (!_hasCancelationReasonsBeenRefreshed)
            {
                // Start query to get the reason for appointment cancellation
                _ = _manager.GetCancellationReasons();
                // The discarded task only starts the query early; HandleGetCancelReasons calls the
                // manager again later and reads the result there.
                _hasCancelationReasonsBeenRefreshed = true;
            }

            // Polling happens only for a Visio appointment dated today that still has no link.
            if (IsTryingToRefreshLinkNecessary())
            {
                _refreshVisioLinkTimer.Start();
            }

            // Handlers are attached on every appearance and detached in OnDisappearing, so there
            // is one subscription per visible period. Elapsed is hooked after Start, which matters
            // little because the first tick comes a minute later.
            _applicationLifeCycle.OnAppResume += ApplicationLifeCycleOnAppResume;
            _refreshVisioLinkTimer.Elapsed += OnVisioLinkNeedRefresh;
        }

        public override void OnDisappearing()
        {
            _refreshVisioLinkTimer.Stop();
            _applicationLifeCycle.OnAppResume -= ApplicationLifeCycleOnAppResume;
            _refreshVisioLinkTimer.Elapsed -= OnVisioLinkNeedRefresh;

            base.OnDisappearing();
        }

        public override Task GoBack()
        {
            // While the cancel reason sheet is open, back only closes it: there is no tracking, no
            // cancellation of the running flow and no navigation.
            if (_actionSheetService.IsShowing)
            {
                return _actionSheetService.DismissActionSheet();
            }
            
            _tracker.GoBackClicked();
            // Cancels any cancellation flow still running, so its later dismiss, navigation or
            // error popup steps are skipped. The null check covers the case where the cancel
            // command never ran.
            _cancelAppointmentCts?.Cancel();
            return base.GoBack();
        }

        /// <summary>
        /// async void because the resume event needs a void handler. RefreshAppointment catches and
        /// logs its own failures.
        /// </summary>
        private async void ApplicationLifeCycleOnAppResume(long elapsedMilliseconds, EventArgs eventArgs)
        {
            await RefreshAppointment();
        }

        internal async Task RefreshAppointment()
        {
            // The loading state is raised first and set back to LOADED after the try. It is
            // restored whether the refresh succeeds, returns null or throws.
            LoadingContext.CurrentLoadingState = LoadingState.LOADING;

            try
            {
                var refreshedAppointment = await _manager.RefreshIncomingAppointment(Appointment.Id);

                // A null refreshed appointment makes the page navigate back instead of keeping the
                // old data on screen.
                if (refreshedAppointment == null)
                {
                    await NavigationService.GoBack(true);
                }
                else
                {
                    Appointment = refreshedAppointment;
                }
            }
            catch (Exception e)
            {
                Logger.Error("LoadDataAction: ERROR {0}.", e.Message, e);
            }

            LoadingContext.CurrentLoadingState = LoadingState.LOADED;
        }

        internal bool IsTryingToRefreshLinkNecessary()
        {
            // All three conditions must hold. Example: a Visio appointment starting today with
            // UrlVisio null gives true. The same appointment with a URL set, or dated tomorrow,
            // gives false.
            return Appointment.Type == AppointmentType.Visio &&
                   string.IsNullOrEmpty(Appointment.UrlVisio) &&
                   Appointment.StartDateTime.IsSameDay(CurrentClock.Now);
        }

        private void OnVisioLinkNeedRefresh(object source, ElapsedEventArgs e)
        {
            // Runs on each timer tick. TryRefreshLink is async void, so the tick does not wait for
            // it.
            TryRefreshLink();
        }

        /// <summary>
        /// Unlike RefreshAppointment, this touches no loading state and never navigates. It
        /// replaces Appointment and stops the timer only when the refreshed copy has a non-empty
        /// link; otherwise polling continues. Errors are logged and the timer keeps running.
        /// </summary>
        internal async void TryRefreshLink()
        {
            try
            {
                var refreshedAppointment = await _manager.RefreshIncomingAppointment(Appointment.Id);
                if (!string.IsNullOrEmpty(refreshedAppointment.UrlVisio))
                {
                    Appointment = refreshedAppointment;
                    _refreshVisioLinkTimer.Stop();
                }
            }
            catch (Exception e)
            {
                Logger.Error("TryRefreshLink: ERROR {0}.", e.Message, e);
            }
        }

        /// <summary>
        /// Each read returns a new delegate that completes at once with LOADED. There is nothing to
        /// load here, because the appointment comes from Init.
        /// </summary>
        private Func<Task<LoadingViewNextState>> LoadDataAction
        {
            get
            {
                return () => Task.FromResult(new LoadingViewNextState(LoadingState.LOADED));
            }
        }

        private void UpdateData()
        {
            AppointmentTypeLabel = AppointmentMakingUtils.GetAppointmentTypeLabel(Appointment.Type);
            IsAppointmentTypeAgency = Appointment.Type == AppointmentType.Agency;
            IsAppointmentTypePhone = Appointment.Type == AppointmentType.Phone;
            IsAppointmentTypeVisio = Appointment.Type == AppointmentType.Visio;
            // At most one of the three type flags is true. Agency fills the address label, and
            // Phone fills the contact and phone labels. For any other type, such as Visio, all
            // three labels are empty strings.
            AppointmentSectionAddressLabel = IsAppointmentTypeAgency
            ? Appointment.AgencyFullAddress
            : string.Empty;
            AppointmentSectionContactLabel = IsAppointmentTypePhone
                ? string.Format(AppResources.AppointmentDetailsSectionContactText, Appointment.AgentFullName)
                : string.Empty;
            AppointmentSectionMyPhoneNumberLabel = IsAppointmentTypePhone
                ? string.Format(AppResources.AppointmentDetailsSectionMyPhoneNumberText, Appointment.Phone)
                : string.Empty;

            // True only for Visio with a non-empty link. A later TryRefreshLink that stores an
            // appointment with a link is what turns it on during polling.
            IsVisioLinkEnabled = IsAppointmentTypeVisio && !string.IsNullOrEmpty(Appointment.UrlVisio);
        }
        #endregion

        #region commands
        /// <summary>
        /// Runs inside the modal action manager with the Loading text. A null PDF shows the
        /// download error popup instead of opening anything. The file name is derived from the
        /// configured help PDF URL.
        /// </summary>
        private async Task DownloadPdf()
        {
            await _modalActionManager.ExecuteModalAction(async () =>
            {
                var visioHelpPdfUrl = _appConfiguration.PrdvlVisioHelpPdfUrl;
                var pdf = await _manager.DownloadPdf(visioHelpPdfUrl);

                if (pdf != null)
                {
                    _pdfHelper.OpenPdf(pdf, AppointmentMakingUtils.FormatVisioHelpPdfName(visioHelpPdfUrl));
                }
                else
                {
                    await _popupService.ShowDownloadPdfErrorPopup();
                }
            }, AppResources.Loading);
        }

        public ICommand VisioPdfCommand
        {
            get
            {
                // Each command is built on first read and cached in its backing field, so bindings
                // always get the same instance.
                _visioPdfCommand = _visioPdfCommand ?? new ExclusiveCommand(async () =>
                {
                    // Starting any other action cancels a running cancellation flow, as GoBack
                    // does.
                    _cancelAppointmentCts?.Cancel();

                    _tracker.DownloadPdfClicked();
                    await DownloadPdf();
                });
                return _visioPdfCommand;
            }
        }
        private ICommand _visioPdfCommand;

        public ICommand OpenVisioCommand
        {
            get
            {
                _openVisioCommand = _openVisioCommand ?? new ExclusiveCommand(() =>
                {
                    _cancelAppointmentCts?.Cancel();

                    _tracker.OpenVisioClicked();
                    // Opens UrlVisio as it stands when the command runs, including any link that
                    // TryRefreshLink has stored since.
                    _deviceService.OpenUrl(Appointment.UrlVisio);
                });

                return _openVisioCommand;
            }
        }
        private ICommand _openVisioCommand;

        public ICommand NavigateToAgencyCommand
        {
            get
            {
                _navigateToAgencyCommand = _navigateToAgencyCommand ?? new ExclusiveCommand(() =>
                {
                    _cancelAppointmentCts?.Cancel();

                    _tracker.NavigateToAgencyClicked();
                    // Centres the map on the same AgencyFullAddress shown in the address label.
                    _mapService.OpenMapCenteredOn(Appointment.AgencyFullAddress);
                });
                return _navigateToAgencyCommand;
            }
        }
        private ICommand _navigateToAgencyCommand;

        public ICommand AddAppointmentToCalendarCommand
        {
            get
            {
                _addAppointmentToCalendarCommand = _addAppointmentToCalendarCommand ?? new ExclusiveCommand(async () =>
                {
                    _cancelAppointmentCts?.Cancel();

                    _tracker.AddAppointmentToCalendarClicked();

                    await _manager.AddAppointmentToCalendar(Appointment);
                });
                return _addAppointmentToCalendarCommand;
            }
        }
        private ICommand _addAppointmentToCalendarCommand;

        public ICommand CancelAppointmentCommand
        {
            get
            {
                // This is the only command given a second argument,
                // CANCEL_APPOINTMENT_COMMAND_DOMAIN.
                _cancelAppointmentCommand = _cancelAppointmentCommand ?? new ExclusiveCommand(async () =>
                {
                    _tracker.CancelAppointmentClicked();

                    // A new source for each run, so a cancellation requested during an earlier run
                    // does not block this one.
                    _cancelAppointmentCts = new CancellationTokenSource();
                    var cancelReasons = await HandleGetCancelReasons(_cancelAppointmentCts.Token);
                    
                    // The sheet is shown only if reasons came back and nothing cancelled the run
                    // in the meantime. A null list has already produced an error popup in
                    // HandleGetCancelReasons.
                    if (cancelReasons != null && !_cancelAppointmentCts.IsCancellationRequested)
                    {
                        // The callback reads _cancelAppointmentCts when a reason is chosen, so it
                        // uses whichever source is current at that moment.
                        await _actionSheetService.Show(cancelReasons, async selectedReason =>
                            await HandleCancelReasonSelected(selectedReason, _cancelAppointmentCts.Token));
                        
                        // Reset after the sheet call returns, covering any path that left the flag
                        // true.
                        IsGettingCancelReasons = false;
                    }
                }, CANCEL_APPOINTMENT_COMMAND_DOMAIN);
                return _cancelAppointmentCommand;
            }
        }
        private ICommand _cancelAppointmentCommand;

        private async Task<ICollection<AppointmentCancelReason>> HandleGetCancelReasons(CancellationToken token)
        {
            var cancelReasonsQuery = _manager.GetCancellationReasons();
            // If the returned task has already finished, the flag stays false and no wait is
            // shown. Only a task still pending sets it true, until the await below ends.
            IsGettingCancelReasons = !cancelReasonsQuery.IsCompleted && !cancelReasonsQuery.IsFaulted;
            var cancelReasons = await cancelReasonsQuery;
            IsGettingCancelReasons = false;

            // A null list means the reasons could not be obtained. Unless the run was cancelled,
            // this is tracked as a cancellation ended with error and shown in a popup. The null is
            // returned in every case, so the caller skips the sheet.
            if (cancelReasons == null && !token.IsCancellationRequested)
            {
                _tracker.AppointmentCancellationEnded(true);
                await _popupService.ShowCancelFailedErrorPopup();
            }

            return cancelReasons;
        }

        /// <summary>
        /// CancelAppointment is called whatever the token says. The token gates only the steps
        /// after it: dismissing the sheet, tracking, and the navigation or popup.
        /// </summary>
        internal async Task HandleCancelReasonSelected(AppointmentCancelReason reason, CancellationToken token)
        {
            _tracker.CancelReasonSelected(reason.Label);
            // Reads the _appointment field, which holds the same value as Appointment.
            var appointmentSuccessfullyCancelled = await _manager.CancelAppointment(_appointment, reason);

            if (!token.IsCancellationRequested)
            {
                await _actionSheetService.DismissActionSheet();
            }

            // On success it records a non-error end and a back click, then returns to the named
            // page. On failure it records an error end and shows the failure popup. Both are
            // skipped once the token is cancelled.
            if (appointmentSuccessfullyCancelled)
            {
                if (!token.IsCancellationRequested)
                {
                    _tracker.AppointmentCancellationEnded(false);
                    _tracker.GoBackClicked();
                    await NavigationService.GoBack("AgentPage", true);
                }
            }
            else
            {
                if (!token.IsCancellationRequested)
                {
                    _tracker.AppointmentCancellationEnded(true);
                    await _popupService.ShowCancelFailedErrorPopup();
                }
            }
        }
        #endregion

        #region bindable properties
        public ILoadingViewViewModel LoadingContext
        {
            get => _loadingVm;
            private set
            {
                if (_loadingVm != value) // Publish only if has changed
                {
                    _loadingVm = value;
                    RaisePropertyChanged(nameof(LoadingContext));
                }
            }
        }
        private ILoadingViewViewModel _loadingVm;

        public Appointment Appointment
        {
            get => _appointment;
            private set
            {
                // UpdateData runs before the change notification, so listeners of Appointment
                // already see the matching flags and labels. An unchanged value triggers neither.
                if (_appointment != value)
                {
                    _appointment = value;
                    UpdateData();
                    RaisePropertyChanged(nameof(Appointment));
                }
            }
        }
        private Appointment _appointment;

        public bool IsAppointmentTypeAgency
        {
            get => _isAppointmentTypeAgency;
            private set
            {
                // Like every bindable property here, this notifies only when the value differs, so
                // UpdateData reassigning equal values raises nothing.
                if (_isAppointmentTypeAgency != value)
                {
                    _isAppointmentTypeAgency = value;
                    RaisePropertyChanged(nameof(IsAppointmentTypeAgency));
                }
            }
        }
        private bool _isAppointmentTypeAgency;

        public bool IsAppointmentTypePhone
        {
            get => _isAppointmentTypePhone;
            private set
            {
                if (_isAppointmentTypePhone != value)
                {
                    _isAppointmentTypePhone = value;
                    RaisePropertyChanged(nameof(IsAppointmentTypePhone));
                }
            }
        }
        private bool _isAppointmentTypePhone;

        public bool IsAppointmentTypeVisio
        {
            get => _isAppointmentTypeVisio;
            private set
            {
                if (_isAppointmentTypeVisio != value)
                {
                    _isAppointmentTypeVisio = value;
                    RaisePropertyChanged(nameof(IsAppointmentTypeVisio));
                }
            }
        }
        private bool _isAppointmentTypeVisio;

        public bool IsVisioLinkEnabled
        {
            get => _isVisioLinkEnabled;
            private set
            {
                if (_isVisioLinkEnabled != value)
                {
                    _isVisioLinkEnabled = value;
                    RaisePropertyChanged(nameof(IsVisioLinkEnabled));
                }
            }
        }
        private bool _isVisioLinkEnabled;

        public string AppointmentTypeLabel
        {
            get => _appointmentTypeLabel;
            private set
            {
                if (_appointmentTypeLabel != value)
                {
                    _appointmentTypeLabel = value;
                    RaisePropertyChanged(nameof(AppointmentTypeLabel));
                }
            }
        }
        private string _appointmentTypeLabel;

        public string AppointmentSectionAddressLabel
        {
            get => _appointmentSectionAddressLabel;
            private set
            {
                if (_appointmentSectionAddressLabel != value)
                {
                    _appointmentSectionAddressLabel = value;
                    RaisePropertyChanged(nameof(AppointmentSectionAddressLabel));
                }
            }
        }
        private string _appointmentSectionAddressLabel;

        public string AppointmentSectionContactLabel
        {
            get => _appointmentSectionContactLabel;
            private set
            {
                if (_appointmentSectionContactLabel != value)
                {
                    _appointmentSectionContactLabel = value;
                    RaisePropertyChanged(nameof(AppointmentSectionContactLabel));
                }
            }
        }
        private string _appointmentSectionContactLabel;

        public string AppointmentSectionMyPhoneNumberLabel
        {
            get => _appointmentSectionMyPhoneNumberLabel;
            private set
            {
                if (_appointmentSectionMyPhoneNumberLabel != value)
                {
                    _appointmentSectionMyPhoneNumberLabel = value;
                    RaisePropertyChanged(nameof(AppointmentSectionMyPhoneNumberLabel));
                }
            }
        }
        private string _appointmentSectionMyPhoneNumberLabel;

        /// <summary>
        /// True only while HandleGetCancelReasons awaits a query that had not finished when
        /// requested.
        /// </summary>
        public bool IsGettingCancelReasons
        {
            get => _isGettingCancelReasons;
            private set
            {
                if (_isGettingCancelReasons != value)
                {
                    _isGettingCancelReasons = value;
                    RaisePropertyChanged(nameof(IsGettingCancelReasons));
                }
            }
        }
        private bool _isGettingCancelReasons;
        #endregion
        
        #region IDisposable support
        private bool _disposed;

        /// <summary>
        /// Follows the standard dispose pattern. _disposed makes repeated calls no-ops, and only
        /// the managed path releases the cancellation source and the timer.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;
                if (disposing)
                {
                    // Disposes only the latest cancellation source. The timer is disposed even if
                    // it is still running.
                    _cancelAppointmentCts?.Dispose();
                    _refreshVisioLinkTimer?.Dispose();
                }
            }
        }
        #endregion
    }
}
