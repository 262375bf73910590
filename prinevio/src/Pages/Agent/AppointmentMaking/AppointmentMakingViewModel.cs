/*
 * Decides which appointment-making panel the agent page shows and keeps the list of incoming
 * appointment rows. The state is recomputed from the appointment manager's eligibility,
 * contact-info and appointment data whenever the manager raises a change event, the agent-loaded
 * message arrives, or a flagged refresh runs. The view follows AppointmentMakingState through
 * PropertyChanged. Before the agent-loaded message arrives, nothing is shown and no eligibility or
 * count changes are sent to the tracker. Commands are built lazily once and cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Analytics.OpenUrlInApp;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Model.AppointmentMaking.Enum;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Components;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking
{
    public class AppointmentMakingViewModel : PeViewModelBase, IAppointmentMakingViewModel
    {
        #region Fields

        private readonly ILogger Logger = Log.ForContext<AppointmentMakingViewModel>();
        private readonly IMessenger _messenger;
        private readonly IApplicationLifeCycle _applicationLifeCycle;
        private readonly IAppointmentMakingManager _appointmentMakingManager;
        private readonly IAppointmentItemViewModelFactory _itemViewModelFactory;
        private readonly IAgentPageTracker _tracker;
        private readonly OpenUrlTracker _urlTracker;

        /// <summary>
        /// Set only by OnAgentIsLoaded and cleared by Init; it gates both the visible states and
        /// tracker reporting.
        /// </summary>
        private bool _agentIsLoaded;
        /// <summary>
        /// Lets the constructor-time Init and each OnAppearing call AddListeners without
        /// subscribing twice; RemoveListeners clears it.
        /// </summary>
        private bool _isListenersAdded;
        private ICommand _makeAppointmentCommand;
        private ICommand _updateContactInfoCommand;
        private ICommand _goToAppointmentDetailsCommand;
        private AppointmentMakingState _appointmentMakingState;

        #endregion

        #region Init

        public AppointmentMakingViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IMessenger messenger,
            IApplicationLifeCycle applicationLifeCycle,
            IAppointmentMakingManager appointmentMakingManager,
            IAppointmentItemViewModelFactory itemViewModelFactory,
            IAgentPageTracker tracker,
            OpenUrlTracker urlTracker)
            : base(session, navigationService)
        {
            _messenger = messenger;
            _applicationLifeCycle = applicationLifeCycle;
            _appointmentMakingManager = appointmentMakingManager;
            _itemViewModelFactory = itemViewModelFactory;
            _tracker = tracker;
            _urlTracker = urlTracker;
        }

        /// <summary>
        /// Listeners are attached before StartRefreshAll runs last, so any manager events that
        /// follow are received; the state is reset to NotVisible and the loaded flag cleared, so a
        /// fresh Init starts hidden.
        /// </summary>
        public void Init()
        {
            _appointmentMakingManager.Init();
            AddListeners();
            _agentIsLoaded = false;
            AppointmentMakingState = AppointmentMakingState.NotVisible;
            _appointmentMakingManager.StartRefreshAll();
        }

        /// <summary>
        /// Returns early when already subscribed, so each handler is registered once even though
        /// both Init and the view's OnAppearing call this.
        /// </summary>
        public void AddListeners()
        {
            if (_isListenersAdded)
            {
                return;
            }
            _messenger.Register<AgentIsLoadedMessage>(this, OnAgentIsLoaded, false);
            _applicationLifeCycle.OnAppResume += ApplicationLifeCycleOnAppResume;
            _appointmentMakingManager.IsEligibleToAppointmentMakingChanged += AppointmentMakingManagerOnIsEligibleToAppointmentMakingChanged;
            _appointmentMakingManager.UserContactInfoChanged += AppointmentMakingManagerOnUserContactInfoChanged;
            _appointmentMakingManager.RefreshAppointmentMakingBackdropStarted += AppointmentMakingManagerOnRefreshStarted;
            _appointmentMakingManager.IncomingAppointmentsChanged += AppointmentMakingManagerOnIncomingAppointmentsChanged;
            _isListenersAdded = true;
        }

        public void RemoveListeners()
        {
            _messenger.Unregister<AgentIsLoadedMessage>(this, OnAgentIsLoaded);
            _applicationLifeCycle.OnAppResume -= ApplicationLifeCycleOnAppResume;
            _appointmentMakingManager.IsEligibleToAppointmentMakingChanged -= AppointmentMakingManagerOnIsEligibleToAppointmentMakingChanged;
            _appointmentMakingManager.UserContactInfoChanged -= AppointmentMakingManagerOnUserContactInfoChanged;
            _appointmentMakingManager.RefreshAppointmentMakingBackdropStarted -= AppointmentMakingManagerOnRefreshStarted;
            _appointmentMakingManager.IncomingAppointmentsChanged -= AppointmentMakingManagerOnIncomingAppointmentsChanged;
            _isListenersAdded = false;
        }

        /// <summary>
        /// Runs only when the manager flags its backdrop as stale. It hides the panels, rebuilds
        /// the rows from the current appointments and recomputes the state, then clears the flag so
        /// the next appearance skips the work.
        /// </summary>
        public void RefreshStateIfNeeded()
        {
            if (_appointmentMakingManager.NeedRefreshBackdrop)
            {
                AppointmentMakingState = AppointmentMakingState.NotVisible;
                BuildIncomingAppointmentItemViewModels();
                UpdateAppointmentMakingState();
                _appointmentMakingManager.NeedRefreshBackdrop = false;
            }
        }

        #endregion

        #region Event

        /// <summary>
        /// Only contact info is refreshed on resume; any outcome reaches this class through the
        /// manager's events, not here.
        /// </summary>
        private void ApplicationLifeCycleOnAppResume(long _, EventArgs __)
        {
            _appointmentMakingManager.StartRefreshUserContactInfo();
        }

        private void AppointmentMakingManagerOnRefreshStarted(object sender, EventArgs e)
        {
            AppointmentMakingState = AppointmentMakingState.NotVisible;
        }

        /// <summary>
        /// Marks the agent as loaded and reports the appointment count and eligibility: No when the
        /// manager says ineligible, otherwise Yes or UnknownUserContactInfo depending on
        /// contact-info validity. Example: eligible with invalid contact info reports
        /// UnknownUserContactInfo and, once no refresh is running and contact info exists, shows
        /// NeedToUpdateContactInfo.
        /// </summary>
        internal void OnAgentIsLoaded(AgentIsLoadedMessage message)
        {
            _agentIsLoaded = true;
            _tracker.UpdateIncomingAppointments(_appointmentMakingManager.Appointments.Count());
            var eligibility = EligibilityToAppointmentMaking.No;
            if (_appointmentMakingManager.IsEligibleToAppointmentMaking)
            {
                eligibility = _appointmentMakingManager.IsUserContactInfoValid() ? EligibilityToAppointmentMaking.Yes : EligibilityToAppointmentMaking.UnknownUserContactInfo;
            }
            _tracker.UpdateIsEligibleToAppointmentMaking(eligibility);
            UpdateAppointmentMakingState();
        }

        /// <summary>
        /// A true value sends nothing to the tracker, because the Yes versus UnknownUserContactInfo
        /// split is computed only in OnAgentIsLoaded and the contact-info handler.
        /// </summary>
        private void AppointmentMakingManagerOnIsEligibleToAppointmentMakingChanged(object sender, bool isEligible)
        {
            if (! isEligible && _agentIsLoaded)
            {
                _tracker.UpdateIsEligibleToAppointmentMaking(EligibilityToAppointmentMaking.No);
            }
            UpdateAppointmentMakingState();
        }

        private void AppointmentMakingManagerOnUserContactInfoChanged(object sender, UserContactInfo userContactInfo)
        {
            if (_agentIsLoaded)
            {
                _tracker.UpdateIsEligibleToAppointmentMaking(_appointmentMakingManager.IsUserContactInfoValid() ? EligibilityToAppointmentMaking.Yes : EligibilityToAppointmentMaking.UnknownUserContactInfo);
            }
            UpdateAppointmentMakingState();
        }

        /// <summary>
        /// Rows are rebuilt before the state is recomputed, so a list view created when the state
        /// becomes AppointmentList already finds the new rows.
        /// </summary>
        private void AppointmentMakingManagerOnIncomingAppointmentsChanged(object sender, int nbIncomingAppointments)
        {
            BuildIncomingAppointmentItemViewModels();
            UpdateAppointmentMakingState();
            if (_agentIsLoaded)
            {
                _tracker.UpdateIncomingAppointments(nbIncomingAppointments);
            }
        }

        #endregion

        #region State

        /// <summary>
        /// Checks run in priority order. A missing precondition hides everything: agent not loaded,
        /// not eligible, contact info refreshing or absent, or appointments refreshing. Invalid
        /// contact info then asks for an update; otherwise the panel depends on whether any
        /// appointment exists. Example: loaded, eligible, valid info and zero appointments gives
        /// EmptyAppointmentList.
        /// </summary>
        private void UpdateAppointmentMakingState()
        {
            if (!_agentIsLoaded || !_appointmentMakingManager.IsEligibleToAppointmentMaking || _appointmentMakingManager.IsUserContactInfoRefreshing
                || _appointmentMakingManager.UserContactInfo == null || _appointmentMakingManager.IsIncomingAppointmentsRefreshing)
            {
                AppointmentMakingState = AppointmentMakingState.NotVisible;
                return;
            }
            if (! _appointmentMakingManager.IsUserContactInfoValid())
            {
                AppointmentMakingState = AppointmentMakingState.NeedToUpdateContactInfo;
                return;
            }
            if (_appointmentMakingManager.Appointments.Any())
            {
                AppointmentMakingState = AppointmentMakingState.AppointmentList;
            }
            else
            {
                AppointmentMakingState = AppointmentMakingState.EmptyAppointmentList;
            }
        }

        /// <summary>
        /// ToList creates the rows once, here, each holding the cached
        /// GoToAppointmentDetailsCommand, instead of re-running the factory on every enumeration.
        /// </summary>
        private void BuildIncomingAppointmentItemViewModels()
        {
            IncomingAppointmentItemViewModels = _appointmentMakingManager.Appointments.Select(appointment =>
            {
                return _itemViewModelFactory.Create(appointment, GoToAppointmentDetailsCommand);
            }).ToList();
        }

        #endregion

        #region Properties

        /// <summary>
        /// InitAppointmentMaking is called before the navigation is awaited, so the manager is set
        /// up before the contact-info check page is pushed.
        /// </summary>
        public ICommand MakeAppointmentCommand =>
            _makeAppointmentCommand ?? (_makeAppointmentCommand = new ExclusiveCommand(async () =>
            {
                _tracker.MakeAppointmentClicked();
                _appointmentMakingManager.InitAppointmentMaking();
                await NavigationService.NavigateTo("CheckUserContactInfoPage", true, false);
            }));

        /// <summary>
        /// The panels are hidden before the external URL opens; later, on app resume,
        /// ApplicationLifeCycleOnAppResume starts a contact-info refresh.
        /// </summary>
        public ICommand UpdateContactInfoCommand =>
            _updateContactInfoCommand ?? (_updateContactInfoCommand = new ExclusiveCommand(() =>
            {
                _tracker.UpdateContactInfoClicked();
                _urlTracker.UrlOpened("Mettre à jour coordonnées");
                AppointmentMakingState = AppointmentMakingState.NotVisible;
                CrossDeviceService.Device.OpenUrl("https://candidat.example/espacepersonnel/moncompte", false);
            }));

        /// <summary>
        /// The command parameter is the selected appointment, passed through unchanged as the
        /// navigation argument.
        /// </summary>
        public ICommand GoToAppointmentDetailsCommand =>
            _goToAppointmentDetailsCommand ?? (_goToAppointmentDetailsCommand = new ExclusiveCommand(async appointment =>
            {
                _tracker.IncomingAppointmentSelected();
                await NavigationService.NavigateTo("AppointmentDetailsPage", true, false, appointment);
            }));

        /// <summary>
        /// Replaced as a whole by BuildIncomingAppointmentItemViewModels and null until the first
        /// rebuild.
        /// </summary>
        public IEnumerable<IncomingAppointmentTemplateItemViewModel> IncomingAppointmentItemViewModels { get; private set; }

        public AppointmentMakingState AppointmentMakingState
        {
            get => _appointmentMakingState;
            // Equal values are skipped, so repeated NotVisible assignments raise no
            // PropertyChanged and the view keeps its current content.
            private set
            {
                if (_appointmentMakingState != value)
                {
                    _appointmentMakingState = value;
                    RaisePropertyChanged(nameof(AppointmentMakingState));
                    Logger.Info("AppointmentMakingViewModel -> Set AppointmentMakingState: New state = {0}", AppointmentMakingState);
                }
            }
        }

        #endregion
    }
}
