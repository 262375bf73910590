/*
 * Drives the step where the user chooses between an agency visit, a phone call and a video call
 * for an appointment. Init builds a loading view that runs LoadDataAction, which asks the
 * appointment-making manager for its configuration, the next free slots and the appointments
 * already planned, in that order. From these it sets the three button flags, the next-slot labels
 * with the soonest one highlighted, and the reminder footer. Loading may finish before or after
 * the page appears, so two flags hold back tracking of the offered choices until OnAppearing has
 * run. Picking a type through TypeChoiceCommand tracks the click, stores the type, resets planning
 * and navigates to the next page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Model.AppointmentMaking.Enum;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Utils;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using NormeZo.LoggerFacade;
using NormeZo.Time.NodaTime;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.Utils.Commands;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice
{
    public class AppointmentTypeChoiceViewModel : PeViewModelBase, IAppointmentTypeChoiceViewModel
    {
        private readonly IAppointmentTypeChoicePageTracker _tracker;
        private readonly IAppointmentMakingManager _appointmentMakingManager;

        private readonly ILogger Logger = Log.ForContext<AppointmentTypeChoiceViewModel>();

        /// <summary>
        /// Set on the first appearance and never reset, so once the page has appeared, later button
        /// computations are tracked at once.
        /// </summary>
        private bool _pageAppeared;
        /// <summary>
        /// Set when buttons are computed before the page appears and never cleared, so every later
        /// OnAppearing tracks the choices again.
        /// </summary>
        private bool _trackDisplayedChoicesOnPageAppearing;

        public AppointmentTypeChoiceViewModel(ISessionManager session,
                                              ILoginNavigationService navigationService,
                                              IAppointmentTypeChoicePageTracker tracker,
                                              IAppointmentMakingManager appointmentMakingManager)
            : base(session, navigationService)
        {
            _tracker = tracker;
            _appointmentMakingManager = appointmentMakingManager;
        }

        #region ViewModelBase

        public void Init()
        {
            // Nothing else assigns LoadingContext, so no data is loaded unless Init is called; the
            // view starts in the LOADING state.
            LoadingContext = new LoadingViewViewModel(Session, NavigationService, LoadDataAction, 1000, LoadingState.LOADING);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Set before the deferred check so that a load finishing after this point tracks
            // directly in ComputeButtonsStates.
            _pageAppeared = true;
            _tracker.PageLaunched();
            if (_trackDisplayedChoicesOnPageAppearing)
            {
                TrackDisplayedChoices();
            }
        }

        public override Task GoBack()
        {
            // The click is tracked before the base navigation, even if that navigation then fails.
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        #endregion

        #region Loading

        private ILoadingViewViewModel _loadingVm;
        public ILoadingViewViewModel LoadingContext
        {
            get { return _loadingVm; }
            private set
            {
                if (_loadingVm != value)
                {
                    _loadingVm = value;
                    RaisePropertyChanged(() => LoadingContext);
                }
            }
        }

        /// <summary>
        /// The three fetches run one after another, each followed by its compute step. An exception
        /// at any step returns ERROR but keeps whatever the earlier steps already set: if
        /// GetNextAppointments throws, the button flags are set and the choices may already have
        /// been tracked. Each read of this property builds a new delegate.
        /// </summary>
        private Func<Task<LoadingViewNextState>> LoadDataAction =>
            async () =>
            {
                try
                {
                    var configPrdvl = await _appointmentMakingManager.GetConfigPrdvl();
                    ComputeButtonsStates(configPrdvl);

                    var nextAppointments = await _appointmentMakingManager.GetNextAppointments();
                    ComputeNextAppointments(nextAppointments);

                    var alreadyPlannedAppointment = await _appointmentMakingManager.GetAlreadyPlannedAppointment();
                    ComputeInformationFooterState(alreadyPlannedAppointment);
                }
                catch (Exception ex)
                {
                    // This one message is logged whichever of the three calls failed.
                    Logger.Error("During getting PRDVL config", ex);
                    return new LoadingViewNextState(LoadingState.ERROR);
                }

                return new LoadingViewNextState(LoadingState.LOADED);
            };

        #endregion

        #region Button states

        private bool _isInAgencyEnabled;
        public bool IsInAgencyEnabled
        {
            get { return _isInAgencyEnabled; }
            private set
            {
                if (_isInAgencyEnabled != value)
                {
                    _isInAgencyEnabled = value;
                    RaisePropertyChanged(() => IsInAgencyEnabled);
                }
            }
        }

        private bool _isByPhoneCallEnabled;
        public bool IsByPhoneCallEnabled
        {
            get { return _isByPhoneCallEnabled; }
            private set
            {
                if (_isByPhoneCallEnabled != value)
                {
                    _isByPhoneCallEnabled = value;
                    RaisePropertyChanged(() => IsByPhoneCallEnabled);
                }
            }
        }

        private bool _isByVisioEnabled;
        public bool IsByVisioEnabled
        {
            get { return _isByVisioEnabled; }
            private set
            {
                if (_isByVisioEnabled != value)
                {
                    _isByVisioEnabled = value;
                    RaisePropertyChanged(() => IsByVisioEnabled);
                }
            }
        }

        internal void ComputeButtonsStates(IConfigPrdvl configPrdvl)
        {
            // Users needing deaf help get only the agency option, and the configuration is not
            // read at all.
            if (_appointmentMakingManager.IsUserNeedingDeafHelp)
            {
                IsInAgencyEnabled  = true;
                IsByPhoneCallEnabled = false;
                IsByVisioEnabled   = false;
            }
            else
            {
                // Subject types other than INDEMNITY and PLACEMENT leave all three flags as they
                // were, which is false on a first load, so no button is enabled.
                switch (_appointmentMakingManager.AppointmentRequest.GetSubSubject().Type)
                {
                    case SubjectType.INDEMNITY:
                        IsByPhoneCallEnabled = configPrdvl.HasAccessIndemnityTypeSubjectsByPhoneCall;
                        IsInAgencyEnabled = configPrdvl.HasAccessIndemnityTypeSubjectsInAgency;
                        IsByVisioEnabled = configPrdvl.HasAccessIndemnityTypeSubjectsByVisio;

                        break;

                    case SubjectType.PLACEMENT:
                        IsByPhoneCallEnabled = configPrdvl.HasAccessPlacementTypeSubjectsByPhoneCall;
                        // Placement subjects need one extra condition for an agency visit: the
                        // user must not be supervised by an agent, even when agency access is
                        // granted.
                        IsInAgencyEnabled = configPrdvl.HasAccessPlacementTypeSubjectsInAgency && !configPrdvl.IsSupervisedByAgent;
                        IsByVisioEnabled = configPrdvl.HasAccessPlacementTypeSubjectsByVisio;

                        break;
                }
            }

            // Tracking runs only after the flags are set, so the tracked list matches the buttons
            // shown.
            if (_pageAppeared)
            {
                TrackDisplayedChoices();
            }
            else
            {
                _trackDisplayedChoicesOnPageAppearing = true;
            }
        }

        #endregion

        #region Next appointment labels and colors

        private string _nextAgencyAppointmentLabel;

        public string NextAgencyAppointmentLabel
        {
            get => _nextAgencyAppointmentLabel;
            private set
            {
                if (_nextAgencyAppointmentLabel != value)
                {
                    _nextAgencyAppointmentLabel = value;
                    RaisePropertyChanged(() => NextAgencyAppointmentLabel);
                }
            }
        }

        private Color _nextAgencyAppointmentTextColor;

        public Color NextAgencyAppointmentTextColor
        {
            get => _nextAgencyAppointmentTextColor;
            private set
            {
                if (_nextAgencyAppointmentTextColor != value)
                {
                    _nextAgencyAppointmentTextColor = value;
                    RaisePropertyChanged(() => NextAgencyAppointmentTextColor);
                }
            }
        }

        private string _nextPhoneAppointmentLabel;

        public string NextPhoneAppointmentLabel
        {
            get => _nextPhoneAppointmentLabel;
            private set
            {
                if (_nextPhoneAppointmentLabel != value)
                {
                    _nextPhoneAppointmentLabel = value;
                    RaisePropertyChanged(() => NextPhoneAppointmentLabel);
                }
            }
        }

        private Color _nextPhoneAppointmentTextColor;

        public Color NextPhoneAppointmentTextColor
        {
            get => _nextPhoneAppointmentTextColor;
            private set
            {
                if (_nextPhoneAppointmentTextColor != value)
                {
                    _nextPhoneAppointmentTextColor = value;
                    RaisePropertyChanged(() => NextPhoneAppointmentTextColor);
                }
            }
        }

        private string _nextVisioAppointmentLabel;

        public string NextVisioAppointmentLabel
        {
            get => _nextVisioAppointmentLabel;
            private set
            {
                if (_nextVisioAppointmentLabel != value)
                {
                    _nextVisioAppointmentLabel = value;
                    RaisePropertyChanged(() => NextVisioAppointmentLabel);
                }
            }
        }

        private Color _nextVisioAppointmentTextColor;

        public Color NextVisioAppointmentTextColor
        {
            get => _nextVisioAppointmentTextColor;
            private set
            {
                if (_nextVisioAppointmentTextColor != value)
                {
                    _nextVisioAppointmentTextColor = value;
                    RaisePropertyChanged(() => NextVisioAppointmentTextColor);
                }
            }
        }

        internal void ComputeNextAppointments(NextAppointments nextAppointments)
        {
            // A null result clears all three labels but leaves the three text colors as they were.
            NextAgencyAppointmentLabel = nextAppointments == null
                ? null
                : AppointmentMakingUtils.FormatNextAppointmentLabel(nextAppointments.DateTimeAgency);

            NextPhoneAppointmentLabel = nextAppointments == null
                ? null
                : AppointmentMakingUtils.FormatNextAppointmentLabel(nextAppointments.DateTimePhone);

            NextVisioAppointmentLabel = nextAppointments == null
                ? null
                : AppointmentMakingUtils.FormatNextAppointmentLabel(nextAppointments.DateTimeVisio);

            // find which appointment (agency or phone or visio) has the soonest next appointment
            if (nextAppointments != null)
            {
                // The list is in agency, phone, visio order, which is also the order of the
                // highlight checks below.
                var dates = new List<DateTime>(3) { nextAppointments.DateTimeAgency, nextAppointments.DateTimePhone, nextAppointments.DateTimeVisio };
                var minDate = GetSoonestDate(dates);

                // All three labels are reset to the neutral color first, so at most one keeps the
                // highlight from this call.
                NextAgencyAppointmentTextColor = DSConstants.TEXT_COLOR_80;
                NextPhoneAppointmentTextColor = DSConstants.TEXT_COLOR_80;
                NextVisioAppointmentTextColor = DSConstants.TEXT_COLOR_80;

                // When GetSoonestDate returns default(DateTime), none of these comparisons matches
                // unless a slot date is itself default(DateTime), so all labels stay neutral. On
                // an exact tie the agency label wins because it is checked first.
                if (minDate == nextAppointments.DateTimeAgency)
                {
                    NextAgencyAppointmentTextColor = UIConstantsV2.JADE_COLOR;
                }
                else if (minDate == nextAppointments.DateTimePhone)
                {
                    NextPhoneAppointmentTextColor = UIConstantsV2.JADE_COLOR;
                }
                else if (minDate == nextAppointments.DateTimeVisio)
                {
                    NextVisioAppointmentTextColor = UIConstantsV2.JADE_COLOR;
                }
            }
        }

        private static DateTime GetSoonestDate(List<DateTime> dateTimes)
        {
            // The minimum is counted among the dates for which IsSameDay holds, so a count above 1
            // means another slot shares its day. For example, agency Monday 9:00, phone Monday
            // 14:00 and video Wednesday give a count of 2 and no highlight. Agency Monday, phone
            // Tuesday and video Tuesday give a count of 1, so agency is highlighted: only ties on
            // the soonest day suppress it.
            var minDate = dateTimes.Min();
            var dateTimesCountForMinDate = dateTimes.FindAll(x => x.IsSameDay(minDate)).Count;
            return dateTimesCountForMinDate > 1 ? default(DateTime) : minDate; // if 2 dates are the same day, return default to show no soonest date
        }

        #endregion

        #region Determine if "already planned" label is displayed or not

        private bool _isInformationFooterVisible;

        public bool IsInformationFooterVisible
        {
            get => _isInformationFooterVisible;
            private set
            {
                if (_isInformationFooterVisible != value)
                {
                    _isInformationFooterVisible = value;
                    RaisePropertyChanged(() => IsInformationFooterVisible);
                }
            }
        }

        private string _reminderLabel;

        public string ReminderLabel
        {
            get => _reminderLabel;
            private set
            {
                if (_reminderLabel != value)
                {
                    _reminderLabel = value;
                    RaisePropertyChanged(() => ReminderLabel);
                }
            }
        }

        internal void ComputeInformationFooterState(AlreadyPlannedAppointment plannedAppointment)
        {
            // A null result or a count of zero hides the footer but leaves ReminderLabel at its
            // previous text.
            if (plannedAppointment != null && plannedAppointment.AppointmentsCount > 0)
            {
                IsInformationFooterVisible = true;
                // The single-appointment format receives only the next date. The multiple format
                // receives the count as argument 0 and the date as argument 1.
                ReminderLabel =
                    (plannedAppointment.AppointmentsCount == 1
                    ? string.Format(AppResources.AppointmentTypeChoiceReminderOneAppointmentLabel  , plannedAppointment.NextAppointmentDate)
                    : string.Format(AppResources.AppointmentTypeChoiceReminderMultipleAppointmentsLabel  , plannedAppointment.AppointmentsCount, plannedAppointment.NextAppointmentDate));
            }
            else
            {
                IsInformationFooterVisible = false;
            }
        }

        #endregion

        private ICommand _typeChoiceCommand;

        /// <summary>
        /// Created on first access and cached in the field, so bindings share one command instance.
        /// </summary>
        public ICommand TypeChoiceCommand =>
            _typeChoiceCommand ?? (_typeChoiceCommand = new ExclusiveCommand<AppointmentType>(async appointmentType =>
            {
                // The click is tracked before the type is saved and before any navigation.
                _tracker.TypeChoiceClicked(appointmentType);
                await SaveAppointmentTypeAndGoToNextStepPage(appointmentType);
            }));

        private async Task SaveAppointmentTypeAndGoToNextStepPage(AppointmentType type)
        {
            _appointmentMakingManager.SaveAppointmentType(type);
            // Planning is reset on every choice, including choosing the same type again after
            // coming back to this page.
            _appointmentMakingManager.ResetPlanning();

            // Only a video call goes through the prerequisite page; agency and phone go straight
            // to the slot or agency choice page.
            if (type == AppointmentType.Visio)
            {
                await NavigationService.NavigateTo("VisioPrerequisitePage");
            }
            else
            {
                await NavigationService.NavigateTo("TimeSlotOrAgencyChoicePage");
            }
        }

        private void TrackDisplayedChoices()
        {
            // The list follows phone, agency, visio order, not the order of the buttons on screen.
            // It is sent even when empty, which happens when no option is enabled.
            var availableChoices = new List<AppointmentType>(3);
            if (IsByPhoneCallEnabled)
            {
                availableChoices.Add(AppointmentType.Phone);
            }
            if (IsInAgencyEnabled)
            {
                availableChoices.Add(AppointmentType.Agency);
            }
            if (IsByVisioEnabled)
            {
                availableChoices.Add(AppointmentType.Visio);
            }

            _tracker.TrackAppointmentTypeChoices(availableChoices);
        }
    }
}
