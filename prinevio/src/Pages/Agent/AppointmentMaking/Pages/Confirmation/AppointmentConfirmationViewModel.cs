/*
 * Drives the appointment confirmation page. Init builds a loading view model whose load action
 * asks the manager to make the appointment. The outcome of that call sets the page title, the back
 * button's visibility and whether the loading view ends loaded or in error. Analytics go through
 * the tracker: the launch is tracked once per Init, and a failed save is reported at once if the
 * page is visible, otherwise on later appearances. The end command refreshes manager state and
 * returns to the agent page, and the Android back button is routed to it while the back button is
 * hidden.
 */
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Confirmation
{
    public class AppointmentConfirmationViewModel : PeViewModelBase, IAppointmentConfirmationViewModel
    {
        #region Logger
        static readonly NormeZo.LoggerFacade.ILogger Logger = Log.ForContext<AppointmentConfirmationViewModel>();
        #endregion

        #region private fields
        private readonly prinevio.Sources.Model.AppointmentMaking.IAppointmentMakingManager _manager;

        private readonly IAppointmentConfirmationPageTracker _tracker;

        /// <summary>
        /// True between OnAppearing and OnDisappearing. UpdatePage reads it to decide whether an
        /// error can be tracked immediately.
        /// </summary>
        private bool _pageAppeared;

        /// <summary>
        /// Set when a save fails while the page is not visible and cleared by a successful save.
        /// While set, each OnAppearing reports the error again.
        /// </summary>
        private bool _trackErrorOnPageAppearing;

        /// <summary>
        /// Reset by Init so that PageLaunched fires once per initialisation, not on every
        /// reappearance.
        /// </summary>
        private bool _hasPageLaunchTracked;

        private ICommand _addToCalendarCommand;

        private ICommand _endCommand;

        private ILoadingViewViewModel _loadingVm;

        private string _pageTitle;

        private bool _backButtonIsVisible;
        #endregion
        #region Constructor
        public AppointmentConfirmationViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IAppointmentConfirmationPageTracker tracker,
            IAppointmentMakingManager manager) : base(session, navigationService)
        {
            _tracker = tracker;
            _manager = manager;
        }
        #endregion
        #region IAppointmentConfirmationViewModel implementation

        public void Init()
        {
            _pageTitle = AppResources.ConfirmationPageTitle;
            _hasPageLaunchTracked = false;
            // Starting in LOADING with LoadDataAction makes the save request the page's initial
            // load. The state that UpdatePage returns decides which view follows.
            LoadingContext = new LoadingViewViewModel(
                Session,
                NavigationService,
                LoadDataAction,
                currentLoadingState: LoadingState.LOADING);
        }
        #endregion
        #region PeViewModelBase methods
        public override void OnAppearing()
        {
            if (!_hasPageLaunchTracked)
            {
                _tracker.PageLaunched(AppointmentRequest);
                _hasPageLaunchTracked = true;
            }
            _pageAppeared = true;
            if (_trackErrorOnPageAppearing)
                _tracker.HadError();
            base.OnAppearing();
        }

        public override void OnDisappearing()
        {
            _pageAppeared = false;
            base.OnDisappearing();
        }
        #endregion

        #region internal methods
        /// <summary>
        /// Each read builds a new delegate. An exception from MakeAppointment is logged and treated
        /// as an unsaved result, so a failure ends in the ERROR state instead of propagating.
        /// </summary>
        internal Func<Task<LoadingViewNextState>> LoadDataAction =>
            async () => {
                BackButtonIsVisible = false;
                var hasBeenSaved = false;
                try
                {
                    hasBeenSaved = await _manager.MakeAppointment();
                }
                catch (Exception e)
                {
                    Logger.Error("LoadDataAction: ERROR {0}.", e.Message, e);
                }
                return UpdatePage(hasBeenSaved);
            };

        internal LoadingViewNextState UpdatePage(bool hasBeenSaved)
        {
            // Example: a failed save while the page is shown tracks the error now. A failed save
            // while the page is hidden sets the flag for OnAppearing. A successful save clears the
            // flag.
            if (!hasBeenSaved && _pageAppeared)
            {
                _tracker.HadError();
            } else
            {
                _trackErrorOnPageAppearing = !hasBeenSaved;
            }
            // Only a failed save shows the back button. After a success the title changes and the
            // back button stays hidden.
            BackButtonIsVisible = !hasBeenSaved;
            PageTitle = hasBeenSaved ? AppResources.ConfirmationSuccessTitle : AppResources.ConfirmationPageTitle;
            return new LoadingViewNextState(hasBeenSaved ? LoadingState.LOADED: LoadingState.ERROR );
        }

        /// <summary>
        /// Returns true when the press is handled here. While the back button is hidden, during
        /// saving or after success, the press runs EndCommand instead of a plain back navigation.
        /// Returning false leaves the press to the caller.
        /// </summary>
        public bool OnAndroidBackButtonPressed()
        {
            if (!BackButtonIsVisible)
            {
                // Just go back to the AgentPage
                EndCommand.Execute(null);
                return true;
            }
            return false;
        }
        #endregion

        #region override methods
        public override Task GoBack()
        {

            _tracker.GoBackClicked();
            return base.GoBack();
        }
        #endregion

        #region public properties
        /// <summary>
        /// Created on first read and cached, so bindings share one command instance.
        /// </summary>
        public ICommand AddToCalendarCommand =>
            _addToCalendarCommand ??
            (_addToCalendarCommand = new ExclusiveCommand((Func<Task>)async delegate
            {
                _tracker.CalendarClicked();
                await _manager.AddAppointmentRequestToCalendar();
            }));

        /// <summary>
        /// Cached like AddToCalendarCommand. It records the click, then asks the manager to refresh
        /// incoming appointments before navigating back.
        /// </summary>
        public ICommand EndCommand =>
            _endCommand ??
            (_endCommand = new ExclusiveCommand((Func<Task>)async delegate
            {
                _tracker.EndClicked();
                // Add a flag to answer a refresh for backdrop on AgentPage
                _manager.NeedRefreshBackdrop = true;
                _manager.StartRefreshIncomingAppointments();
                // Go back to the AgentPage
                await NavigationService.GoBack("AgentPage", true);
            }));

        /// <summary>
        /// Read through to the manager on every access, so OnAppearing tracks whichever request the
        /// manager holds at that moment.
        /// </summary>
        public AppointmentRequest AppointmentRequest => _manager.AppointmentRequest;

        /// <summary>
        /// The setter raises a change notification only when a different instance is assigned.
        /// </summary>
        public ILoadingViewViewModel LoadingContext {
            get => _loadingVm;
            private set
            {
                if (_loadingVm != value)
                {
                    _loadingVm = value;
                    RaisePropertyChanged(nameof(LoadingContext));
                }
            }
        }


        public string PageTitle
        {
            get => _pageTitle;
            private set
            {
                if (_pageTitle != value)
                {
                    _pageTitle = value;
                    RaisePropertyChanged(nameof(PageTitle));
                }
            }
        }

        /// <summary>
        /// The internal setter lets LoadDataAction and UpdatePage toggle visibility. Notification
        /// is raised only on an actual change.
        /// </summary>
        public bool BackButtonIsVisible
        {
            get => _backButtonIsVisible;
            internal set
            {
                if (_backButtonIsVisible != value)
                {
                    _backButtonIsVisible = value;
                    RaisePropertyChanged(nameof(BackButtonIsVisible));
                }
            }
        }
        #endregion
    }
}
