/*
 * Drives the compensation detail page: it holds three child view models for the allocation
 * request, compensation summary and debts summary, listens to the compensation, allocation request
 * and payments-and-debts models, and re-raises the derived properties the page binds to. Init must
 * run before loading. It initializes the allocation request child and builds the LoadingContext,
 * whose LoadDataAction picks an error or loaded state from the two service states and starts the
 * payments and upload-context refresh. UpdateScreen fans out to the children and to the menu item
 * and message bar properties. Cleanup removes the three handlers the constructor adds, and tracker
 * calls record page launch, login, website, back and report-an-issue events.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Connect;
using SeldeTo.Connect.Services;
using NormeZo.Utils.Commands;
using NormeZo.CrossDevice;
using prinevio.Sources.Pages.Component.Loading;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Model.AllocationRequest;
using prinevio.Sources.Model.PaymentsAndDebts;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Analytics.OpenUrlInApp;
using System.ComponentModel;
using SeldeTo.Core.Model;
using prinevio.Sources.Res;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Pages.Home.MenuItems.Compensation;
using prinevio.Sources.Pages.Compensation.Detail.AllocationRequest;
using prinevio.Sources.Pages.Compensation.Detail.CompensationSummary;
using prinevio.Sources.Pages.Compensation.Detail.CompensationDebtsSummary;
using NormeZo.DI;

namespace prinevio.Sources.Pages.Compensation.Detail
{
    /// <summary>
    /// CompensationDetailPage
    /// </summary>
    public class CompensationDetailViewModel : PeViewModelBase
    {
        /// <summary>
        /// In milliseconds. LoadDataAction waits at most this long for the refresh before reporting
        /// LOADED. The refresh task is not cancelled and keeps running after the delay wins.
        /// </summary>
        private const int MAX_DURATION_NOT_MANDATORY_TASK = 5000;

        private readonly ICompensation _compensation;
        private readonly IAllocationRequest _allocation;
        private readonly IPaymentsAndDebtsModel _paymentsAndDebts;

        private readonly CompensationDetailPageTracker _tracker;
        private readonly OpenUrlTracker _urlTracker;

        private ExclusiveCommand _goToWebsiteCommand;
        private ExclusiveCommand _goToLoginCommand;
        /// <summary>
        /// Backing field for LoadingContext. It stays null until Init runs, which GoToLoginCommand
        /// checks before reloading.
        /// </summary>
        private ILoadingViewViewModel _loadingVm;

        /// <summary>
        /// Tracker
        /// </summary>
        public CompensationDetailPageTracker Tracker => _tracker;
        /// <summary>
        /// Allocation request view model
        /// </summary>
        public CompensationAllocationRequestViewModel AllocationRequestVm { get; }

        /// <summary>
        /// Compensation summary view model
        /// </summary>
        public CompensationSummaryViewModel CompensationSummaryVm { get; }
        
        /// <summary>
        /// Debts summary view model
        /// </summary>
        public CompensationDebtsSummaryViewModel DebtsSummaryVm { get; }

        /// <summary>
        /// Default constructor for CompensationDetailViewModel
        /// </summary>
        /// <param name="session">session</param>
        /// <param name="navigationService">navigationService</param>
        /// <param name="compensation">compensation</param>
        /// <param name="allocation">allocation</param>
        /// <param name="paymentsAndDebts">paymentsAndDebts</param>
        /// <param name="tracker">tracker</param>
        /// <param name="urlTracker">tracker open in app url</param>
        /// <param name="allocationRequestVm">allocationRequestVm</param>
        /// <param name="compensationSummaryVm">compensationSummaryVm</param>
        /// <param name="debtsSummaryVm">debtsSummaryVm</param>
        public CompensationDetailViewModel(ISessionManager session, ILoginNavigationService navigationService, ICompensation compensation, IAllocationRequest allocation, IPaymentsAndDebtsModel paymentsAndDebts, CompensationDetailPageTracker tracker, OpenUrlTracker urlTracker, CompensationAllocationRequestViewModel allocationRequestVm, CompensationSummaryViewModel compensationSummaryVm, CompensationDebtsSummaryViewModel debtsSummaryVm) : base(session, navigationService)
        {
            // The children are injected rather than created here, so they share whatever model
            // instances the container gives them. UpdateScreen still reaches them with
            // null-conditional calls.
            AllocationRequestVm = allocationRequestVm;
            CompensationSummaryVm = compensationSummaryVm;
            DebtsSummaryVm = debtsSummaryVm;

            _compensation = compensation;
            _allocation = allocation;
            _paymentsAndDebts = paymentsAndDebts;
            _tracker = tracker;
            _urlTracker = urlTracker;

            // Each subscription is paired with a removal in Cleanup. While subscribed, the models
            // hold a reference to this view model through the handlers.
            _compensation.PropertyChanged += CompensationPropertyChanged;
            _allocation.PropertyChanged += AllocationRequestPropertyChanged;
            _paymentsAndDebts.PropertyChanged += PaymentsAndDebtsPropertyChanged;
        }

        /// <summary>
        /// Handle any cleanup required in the subclass
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            // Must mirror the three subscriptions in the constructor exactly. A handler left
            // attached would keep raising property changes on a cleaned-up view model.
            _compensation.PropertyChanged -= CompensationPropertyChanged;
            _allocation.PropertyChanged -= AllocationRequestPropertyChanged;
            _paymentsAndDebts.PropertyChanged -= PaymentsAndDebtsPropertyChanged;
        }

        /// <summary>
        /// View Appearing !
        /// </summary>
        public override void OnAppearing() => SendEvent();

        /// <summary>
        /// Called from OnAppearing, so the page-launched screen event is sent each time the page
        /// appears, not just the first time.
        /// </summary>
        private void SendEvent() => _tracker.PageLaunched(this);

        /// <summary>
        /// Update screen
        /// </summary>
        public void UpdateScreen()
        {
            // Each step only raises PropertyChanged or forwards to a child's UpdateScreen, so
            // bindings re-read the derived properties from the current model state. Nothing is
            // fetched here.
            UpdateMenuItem();
            AllocationRequestVm?.UpdateScreen();
            CompensationSummaryVm?.UpdateScreen();
            DebtsSummaryVm?.UpdateScreen();
            UpdateMessageBar();
        }

        private void UpdateMenuItem()
        {
            RaisePropertyChanged(() => MenuItemStatus);
        }

        /// <summary>
        /// UpdateMessageBar
        /// </summary>
        public void UpdateMessageBar()
        {
            RaisePropertyChanged(() => MessageBarText);
        }

        /// <summary>
        /// Reacts to Data, Status and IsUpdatePending, because MessageBarText depends on the
        /// pending flag as well as availability. Other property names are ignored. The debts
        /// summary child subscribes to the same model separately.
        /// </summary>
        private void PaymentsAndDebtsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_paymentsAndDebts.Data)) ||
                e.PropertyName.Equals(nameof(_paymentsAndDebts.Status)) ||
                e.PropertyName.Equals(nameof(_paymentsAndDebts.IsUpdatePending)))
            {
                UpdateMessageBar();
            }
        }

        /// <summary>
        /// Only Data and Status are watched, because MenuItemStatus reads the allocation data and
        /// the child's availability and open flags.
        /// </summary>
        private void AllocationRequestPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_allocation.Data) || e.PropertyName == nameof(_allocation.Status))
            {
                UpdateMenuItem();
            }
        }

        /// <summary>
        /// Same rule as the allocation handler: only changes to the compensation Data or Status can
        /// alter MenuItemStatus, so only those names trigger UpdateMenuItem.
        /// </summary>
        private void CompensationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_compensation.Data) || e.PropertyName == nameof(_compensation.Status))
            {
                UpdateMenuItem();
            }
        }

        /// <summary>
        /// Init
        /// </summary>
        public void Init()
        {
            // The child is initialized first, before the loading view that will call
            // LoadDataAction is built.
            AllocationRequestVm.Init();

            // The loading view gets LoadDataAction and starts in LOADING state. Assigning through
            // the LoadingContext setter raises PropertyChanged so the page picks up the new
            // loading view. ReportAnIssueHook routes its report action to the tracker.
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction, 1000, LoadingState.LOADING)
            {
                ReportAnIssueHook = LoadingViewReportAnIssueHook,
            };
        }
   

        /// <summary>
        /// Loading Context Action
        /// </summary>
        /// <returns>The data action.</returns>
        public Func<Task<LoadingViewNextState>> LoadDataAction => async () =>
                                                                           {
                                                                               // Stays null when the user is not logged in. In that
                                                                               // case no branch runs, UpdateScreen still runs, and
                                                                               // null is handed back to the loading view.
                                                                               LoadingViewNextState nextState = null;
                                                                               if (IsLoggedIn)
                                                                               {
                                                                                   // Both services disabled gives an error state with
                                                                                   // retry and error reporting both turned off.
                                                                                   if (_compensation.IsDisabled() && _allocation.IsDisabled())
                                                                                   {
                                                                                       nextState = new LoadingViewNextState(LoadingState.ERROR)
                                                                                       {
                                                                                           ErrorMessageTitle = AppResources.CompensationServiceDisabledTitle,
                                                                                           ErrorMessageDetail = AppResources.CompensationServiceDisabledMessage,
                                                                                           CanRetryOnError = false,
                                                                                           CanSendReportError = false
                                                                                       };
                                                                                   }
                                                                                   else if ((_compensation.IsUnavailable() && _allocation.IsDisabled()) ||
                                                                                         (_compensation.IsUnavailable() && _allocation.IsUnavailable()) ||
                                                                                         (_compensation.IsDisabled() && _allocation.IsUnavailable()))
                                                                                   {
                                                                                       // Reached when neither service is usable and at
                                                                                       // least one is unavailable: unavailable with
                                                                                       // disabled, both unavailable, or disabled with
                                                                                       // unavailable. This error allows retry and
                                                                                       // reporting. Any other mix, where at least one
                                                                                       // service is neither disabled nor unavailable, falls
                                                                                       // to the loading branch below.
                                                                                       nextState = new LoadingViewNextState(LoadingState.ERROR)
                                                                                       {
                                                                                           ErrorMessageTitle = AppResources.CompensationServiceUnavailableTitle,
                                                                                           ErrorMessageDetail = AppResources.CompensationServiceUnavailableMessage,
                                                                                           CanRetryOnError = true,
                                                                                           CanSendReportError = true
                                                                                       };
                                                                                   }
                                                                                   else
                                                                                   {
                                                                                       // Update and UpdateUploadContextIfNeeded are both
                                                                                       // started without awaiting, so they run
                                                                                       // concurrently. UpdateScreen is then called from the
                                                                                       // thread-pool thread before either finishes, and
                                                                                       // WhenAll waits for both.
                                                                                       var updateTask = Task.Run(async () =>
                                                                                       {
                                                                                           var paymentAndDebtsTask = _paymentsAndDebts.Update();
                                                                                           var uploadContextTask = AllocationRequestVm.UpdateUploadContextIfNeeded();
                                                                                           UpdateScreen();
                                                                                           await Task.WhenAll(paymentAndDebtsTask, uploadContextTask);
                                                                                       });

                                                                                       // The timer starts right after the refresh task, so
                                                                                       // the 5000 ms limit is measured from roughly the
                                                                                       // same moment.
                                                                                       var noMandatoryTask = Task.Delay(MAX_DURATION_NOT_MANDATORY_TASK);

                                                                                       // Returns as soon as either task completes. For
                                                                                       // example, if the refresh takes 8 seconds, LOADED is
                                                                                       // reported after 5 seconds and later model changes
                                                                                       // arrive through the PropertyChanged handlers.
                                                                                       // WhenAny does not rethrow a faulted task, so a
                                                                                       // failed refresh still leads to LOADED.
                                                                                       await Task.WhenAny(updateTask, noMandatoryTask);

                                                                                       // LOADED is reported whether the refresh finished or
                                                                                       // timed out. Retry is off and error reporting is on.
                                                                                       nextState = new LoadingViewNextState(LoadingState.LOADED)
                                                                                       {
                                                                                           ErrorMessageTitle = null,
                                                                                           ErrorMessageDetail = null,
                                                                                           CanRetryOnError = false,
                                                                                           CanSendReportError = true
                                                                                       };
                                                                                   }
                                                                               }
                                                                               // Runs on every path, including not logged in and
                                                                               // both error states, so the bound properties reflect
                                                                               // the models when the loading view switches state.
                                                                               UpdateScreen();
                                                                               return nextState;
                                                                           };

        /// <summary>
        /// True only when the session is valid, CurrentUser and UserInfo are non-null, and
        /// IsFromMayotte returns true. Any missing piece yields false. It is read inside the login
        /// callback, so it reflects the session after login.
        /// </summary>
        private bool IsUserFromMayotte
        {
            get
            {
                if (Session.IsSessionValid())
                {
                    if (Session.CurrentUser?.UserInfo != null)
                    {
                        return Session.CurrentUser?.UserInfo.IsFromMayotte() == true;
                    }
                }
                return false;
            }
        }
     
        /// <summary>
        /// Login command
        /// </summary>
        public ExclusiveCommand GoToLoginCommand => _goToLoginCommand ?? (_goToLoginCommand = new ExclusiveCommand(async () =>
                                {
                                    // The click is tracked before login navigation starts, so it
                                    // is recorded even if login is abandoned.
                                    _tracker.LoginButtonClicked(this);

                                    // The callback receives the ConnectionResult once login ends.
                                    // When IsUserFromMayotte is true, success opens
                                    // CompensationPaymentsPage and failure returns to
                                    // CompensationPage. Otherwise a successful login reloads
                                    // through LoadingContext.UpdateData, skipped when Init never
                                    // ran, and both outcomes return to CompensationPage.
                                    await NavigationService.Login(new RedirectAfterLogin(async result =>
                                    {
                                        if (IsUserFromMayotte)
                                        {
                                            if (result == ConnectionResult.SUCCEED)
                                            {
                                                await NavigationService.NavigateTo("CompensationPaymentsPage");
                                                // Runs only after the payments page has been pushed,
                                                // so the back stack is trimmed with the new page
                                                // already in place.
                                                await NavigationService.RemovePreviousPagesTo("HomePage");
                                            }
                                            else
                                            {
                                                await NavigationService.GoBack("CompensationPage");
                                            }
                                        }
                                        else
                                        {
                                            if (result == ConnectionResult.SUCCEED && LoadingContext != null)
                                            {
                                                await LoadingContext.UpdateData();
                                            }
                                            await NavigationService.GoBack("CompensationPage");
                                        }
                                    }));
                                }, "default"));

        /// <summary>
        /// Website command
        /// </summary>
        public ExclusiveCommand GoToWebsiteCommand => _goToWebsiteCommand ?? (_goToWebsiteCommand = new ExclusiveCommand(() =>
                                {
                                    // Two analytics calls, the page click event and the URL-open
                                    // event, are sent before the external URL is handed to the
                                    // device.
                                    _tracker.WebSiteButtonClicked(this);
                                    _urlTracker.UrlOpened("Authentification PE Web");
                                    CrossDeviceService.Device.OpenUrl("http://www.employment-agency.example/");
                                }, "default"));

        /// <summary>
        /// Menu item status
        /// </summary>
        public CompensationMenuItemStatus MenuItemStatus => CompensationMenuItemStatusGrid.GetStatus(AllocationRequestStatus, CompensationStatus, HasEndOfRightConsent);

        /// <summary>
        /// Allocation request item status
        /// </summary>
        public AllocationRequestStatus AllocationRequestStatus => CompensationMenuItemStatusGrid.GetDisplayedAllocationRequestStatus(AllocationRequestVm.IsAllocationRequestServiceAvailable, AllocationRequestVm.IsAllocationRequestServiceOpen, _allocation.Data);

        /// <summary>
        /// Allocation item status
        /// </summary>
        public Model.Compensation.CompensationStatus CompensationStatus => CompensationMenuItemStatusGrid.GetDisplayedCompensationStatus(CompensationSummaryVm.IsCompensationServiceAvailable, CompensationSummaryVm.IsCompensationServiceOpen, _compensation.Data);

        /// <summary>
        /// Has End Of Right Consent
        /// </summary>
        public bool HasEndOfRightConsent => CompensationMenuItemStatusGrid.GetHasEndOfRightConsent(AllocationRequestVm.IsAllocationRequestServiceAvailable, AllocationRequestVm.IsAllocationRequestServiceOpen, _allocation.Data);

        /// <summary>
        ///  Message to inform by annoying UI "Sticker"
        /// </summary>
        public string MessageBarText
        {
            get
            {
                // Shows the message when the allocation or compensation model is unavailable, or
                // when payments-and-debts is unavailable and not updating. For example, with the
                // first two available and payments unavailable while IsUpdatePending is true, the
                // result is null. Once the update ends and payments is still unavailable, the
                // message label is returned.
                if (_allocation.IsUnavailable() || _compensation.IsUnavailable() || (!_paymentsAndDebts.IsUpdatePending && _paymentsAndDebts.IsUnavailable()))
                {
                    return AppResources.CompensationMissingDataMessageLabel;
                }
                return null;
            }
        }

        /// <summary>
        /// GoBack
        /// </summary>
        /// <returns>The back.</returns>
        public override Task GoBack()
        {
            // The back click is tracked before base navigation runs, so it is sent even if
            // navigation fails.
            _tracker.GoBackButtonClicked(this);
            return base.GoBack();
        }

        /// <summary>
        /// Button Loading Context
        /// </summary>
        public ILoadingViewViewModel LoadingContext
        {
            get
            {
                return _loadingVm;
            }
            set
            {
                // Setting the same instance again raises no PropertyChanged, so the page does not
                // rebind to an unchanged loading view.
                if (_loadingVm != value)
                {
                    _loadingVm = value;
                    RaisePropertyChanged(() => LoadingContext);
                }
            }
        }

         /// <summary>
        /// Report an issue
        /// </summary>
        private void LoadingViewReportAnIssueHook()
        {
            // Passed to the loading view in Init. It only sends the tracker event; any other
            // report handling stays with the loading view.
            _tracker.ReportAnIssueClicked(this);
        }
    }
}
