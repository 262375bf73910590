/*
 * Holds the state of one appointment-booking flow plus the user's appointment data, loading it
 * through the appointment service and reporting changes through events. Init clears cached data,
 * and InitAppointmentMaking starts a fresh AppointmentRequest that the Save, Reset and Select
 * methods fill step by step before MakeAppointment sends it. StartRefreshAll runs on the task
 * executor: it checks eligibility first and, only when eligible, loads incoming appointments,
 * contact info, the ConfigPrdvl and the subjects, in that order. Many methods catch service
 * failures, log them and return null or false instead of throwing. GetPlannings,
 * GetNextAppointments and similar queries read AppointmentRequest, so InitAppointmentMaking and
 * the matching Save calls must come first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Res;
using prinevio.Sources.Services.AppointmentMaking;
using prinevio.Sources.Services.AppointmentMaking.Calendar;
using NormeZo.LoggerFacade;
using NormeZo.Tasks.Executors;
using NormeZo.UIComponents.Views.Snackbars;
using NormeZo.UIComponents.Views.Snackbars.Services;

namespace prinevio.Sources.Model.AppointmentMaking
{
    public class AppointmentMakingManager : IAppointmentMakingManager
    {
        /// <summary>
        /// Raised at the start of both RefreshUserContactInfo and GetIncomingAppointments, before
        /// their service call, so listeners can show a loading state.
        /// </summary>
        public event EventHandler RefreshAppointmentMakingBackdropStarted;
        /// <summary>
        /// Raised after every eligibility check with the new value, including the false set after a
        /// failure.
        /// </summary>
        public event EventHandler<bool> IsEligibleToAppointmentMakingChanged;
        public event EventHandler<UserContactInfo> UserContactInfoChanged;
        /// <summary>
        /// Carries the number of items in Appointments after each incoming-appointments fetch,
        /// whether the fetch succeeded or not.
        /// </summary>
        public event EventHandler<int> IncomingAppointmentsChanged;

        /// <summary>
        /// This class only ever sets this to true, in Init and after a successful cancellation;
        /// clearing it is left to callers through the public setter.
        /// </summary>
        public bool NeedRefreshBackdrop { get; set; }
        public bool IsUserContactInfoRefreshing { get; internal set; }
        public bool IsIncomingAppointmentsRefreshing { get; internal set; }
        public bool IsEligibleToAppointmentMaking { get; private set; }
        public UserContactInfo UserContactInfo { get; private set; }
        /// <summary>
        /// Reads AppointmentRequest, so it needs InitAppointmentMaking to have run first.
        /// </summary>
        public bool IsUserNeedingDeafHelp => AppointmentRequest.DeafHelpAssistance != DeafHelpAssistance.None;

        public List<Planning> Plannings { get; private set; }
        public Planning Planning { get; set; }
        public bool HasPlanning => Planning != null;
        /// <summary>
        /// Counts only plannings that have an agency: three plannings of which two carry an agency
        /// give 2.
        /// </summary>
        public int AgencyCount { get; private set; }

        public AppointmentRequest AppointmentRequest { get; internal set; }
        public IEnumerable<Appointment> Appointments { get; private set; }

        private readonly ILogger Logger = Log.ForContext<AppointmentMakingManager>();

        private readonly IAppConfiguration _appConfiguration;
        private readonly IAppointmentMakingService _appointmentMakingService;
        private readonly IAppointmentMakingPdfService _appointmentMakingPdfService;
        private readonly ITaskExecutor _taskExecutor;
        private readonly IAppointmentMakingCalendarService _calendarService;
        private readonly ISimpleSnackbarService _snackbarService;

        /// <summary>
        /// _subjects and _configPrdvl are lazy caches where null means not loaded yet; Init sets
        /// them back to null so the next request fetches again.
        /// </summary>
        private List<Subject> _subjects;
        private ConfigPrdvl _configPrdvl;

        public AppointmentMakingManager(IAppConfiguration appConfiguration,
            IAppointmentMakingService appointmentMakingService,
            IAppointmentMakingPdfService appointmentMakingPdfService,
            ITaskExecutor taskExecutor,
            IAppointmentMakingCalendarService calendarService,
            ISimpleSnackbarService snackbarService)
        {
            _appConfiguration = appConfiguration;
            _appointmentMakingService = appointmentMakingService;
            _appointmentMakingPdfService = appointmentMakingPdfService;
            _taskExecutor = taskExecutor;
            _calendarService = calendarService;
            _snackbarService = snackbarService;

            IsUserContactInfoRefreshing = false;
        }

        /// <summary>
        /// Resets cached data so the next StartRefreshAll fetches afresh. Appointments becomes an
        /// empty list rather than null so counting works before any fetch. AppointmentRequest is
        /// left untouched here.
        /// </summary>
        public void Init()
        {
            NeedRefreshBackdrop = true;
            IsEligibleToAppointmentMaking = false;
            UserContactInfo = null;
            _configPrdvl = null;
            _subjects = null;
            Planning = null;
            Plannings = null;
            AgencyCount = 0;
            Appointments = new List<Appointment>();
        }

        /// <summary>
        /// Starts a new, empty booking request and discards every choice saved on the previous one.
        /// </summary>
        public void InitAppointmentMaking()
        {
            AppointmentRequest = new AppointmentRequest();
        }

        public void StartRefreshAll()
        {
            _taskExecutor.Execute(async () =>
            {
                try
                {
                    // Eligibility gates the rest: when not eligible, nothing else is fetched and
                    // earlier values stay as they are.
                    var isEligibleToAppointmentMaking = await RefreshIsEligibleToAppointmentMaking();
                    if (isEligibleToAppointmentMaking)
                    {
                        // Passes false, so unlike the manual refresh it does not force a reload.
                        await GetIncomingAppointments(false);
                        await RefreshUserContactInfo();
                        // The results are discarded here; these calls only fill the caches that
                        // later GetConfigPrdvl and GetSubjects calls return.
                        await GetConfigPrdvl();
                        await GetSubjects();
                    }
                }
                catch (Exception e)
                {
                    // RefreshUserContactInfo and GetIncomingAppointments catch their own errors,
                    // but an exception from GetConfigPrdvl skips GetSubjects and ends up here,
                    // where it is only logged.
                    Logger.Error("StartRefreshAll : ERROR = {0}", e.Message, e);
                }
            });
        }

        /// <summary>
        /// Fire-and-forget: callers learn of completion only through UserContactInfoChanged.
        /// </summary>
        public void StartRefreshUserContactInfo()
        {
            _taskExecutor.Execute(async () =>
            {
                try
                {
                    await RefreshUserContactInfo();
                }
                catch (Exception e)
                {
                    Logger.Error("StartRefreshUserContactInfo: ERROR = {0}", e.Message, e);
                }
            });
        }

        /// <summary>
        /// Forces a reload and reports the result only through IncomingAppointmentsChanged.
        /// </summary>
        public void StartRefreshIncomingAppointments()
        {
            _taskExecutor.Execute(async () =>
            {
                try
                {
                    await GetIncomingAppointments(true);
                }
                catch (Exception e)
                {
                    Logger.Error("StartRefreshIncomingAppointments : ERROR = {0}", e.Message, e);
                }
            });
        }

        public async Task<List<Subject>> GetSubjects()
        {
            // The first call awaits the service and stores the list, and later calls return the
            // stored list. If the service returns null, nothing is cached and the next call asks
            // again.
            return _subjects ?? (_subjects = await _appointmentMakingService.GetSubjects());
        }

        public async Task<ConfigPrdvl> GetConfigPrdvl()
        {
            return _configPrdvl ?? (_configPrdvl = await _appointmentMakingService.GetConfigPrdvl());
        }

        public async Task<NextAppointments> GetNextAppointments()
        {
            NextAppointments nextAppointments = null;
            try
            {
                // The sub-subject id comes from AppointmentRequest.GetSubSubject(). Any exception
                // on the way, including one from reading the request, is logged and gives null.
                nextAppointments = await _appointmentMakingService.GetNextAppointments(AppointmentRequest.GetSubSubject().Id);
            }
            catch (Exception e)
            {
                Logger.Error("GetNextAppointments: ERROR {0}.", e.Message, e);
            }

            return nextAppointments;
        }

        public async Task<byte[]> DownloadPdf(string url)
        {
            try
            {
                // Returns the PDF bytes, or null after logging when the download throws.
                return await _appointmentMakingPdfService.DownloadPdf(url);
            }
            catch (Exception e)
            {
                Logger.Error("DownloadPdf: ERROR {0}.", e.Message, e);
            }
            return null;
        }

        public async Task<List<Planning>> GetPlannings()
        {
            try
            {
                // The query is keyed by the type, subject code and sub-subject id saved on
                // AppointmentRequest. The result is kept in Plannings so the caller can choose one
                // with SelectPlanning.
                Plannings = await _appointmentMakingService.GetPlannings(AppointmentRequest.Type, AppointmentRequest.Subject.Code, AppointmentRequest.GetSubSubject().Id);
                AgencyCount = Plannings.Count(planning => planning.Agency != null);
            }
            catch (Exception e)
            {
                Logger.Error("GetPlannings: ERROR {0}.", e.Message, e);
                // Clears both values so plannings from an earlier query do not survive a failed
                // one.
                Plannings = null;
                AgencyCount = 0;
            }

            return Plannings;
        }

        public async Task<AlreadyPlannedAppointment> GetAlreadyPlannedAppointment()
        {
            try
            {
                return await _appointmentMakingService.GetAlreadyPlannedAppointment(AppointmentRequest.Subject.Code);
            }
            catch (Exception e)
            {
                Logger.Error("GetAlreadyPlannedAppointment: ERROR {0}.", e.Message, e);
            }
            return null;
        }

        public async Task<bool> MakeAppointment()
        {
            try
            {
                // Returns false both when the service reports failure and when it throws.
                return await _appointmentMakingService.MakeAppointment(AppointmentRequest);
            }
            catch (Exception e)
            {
                Logger.Error("PostSaveAppointment: ERROR {0}.", e.Message, e);
            }
            return false;
        }
        /// <summary>
        /// Forces a reload of the whole list, then picks the appointment with the matching id, or
        /// null if none matches.
        /// </summary>
        public async Task<Appointment> RefreshIncomingAppointment(string id)
        {
            await GetIncomingAppointments(true);
            return Appointments?.FirstOrDefault(appointment => appointment.Id == id);
        }

        public async Task<ICollection<AppointmentCancelReason>> GetCancellationReasons()
        {
            try
            {
                var appointmentCancelReasons = await _appointmentMakingService.GetCancellationReasons();

                // A null list and an empty list are both logged and turned into null, so callers
                // need only one check.
                if (appointmentCancelReasons == null || appointmentCancelReasons.Count == 0)
                {
                    Logger.Error("AppointmentMakingManager -> GetCancellationReasons returned empty response");
                    return null;
                }

                return appointmentCancelReasons;
            }
            catch (Exception e)
            {
                Logger.Error("AppointmentMakingManager -> Cannot get Cancellation reasons", e);
                return null;
            }
        }

        public async Task<bool> CancelAppointment(Appointment appointment, AppointmentCancelReason reason)
        {
            try
            {
                // The cancellation is sent to the service first, and the calendar entry is removed
                // only if that succeeds. An exception from either call returns false and skips the
                // snackbar and the refresh.
                await _appointmentMakingService.CancelIncomingAppointment(appointment, reason);
                await _calendarService.RemoveFromCalendar(appointment);
            }
            catch (Exception e)
            {
                Logger.Error("AppointmentMakingManager -> Appointment {0} not cancelled", appointment.Id, e);
                return false;
            }

            // On success it shows the snackbar, marks the backdrop for refresh and starts a forced
            // background reload, then returns true without waiting for that reload.
            await _snackbarService.DisplaySnackbar(AppResources.AppointmentCancelledSnackbarMessage, SnackbarViewAnimation.Translate);
            NeedRefreshBackdrop = true;
            StartRefreshIncomingAppointments();
            return true;
        }
        /// <summary>
        /// Shows the snackbar only when the calendar service reports success; otherwise it logs and
        /// returns false. Exceptions from the calendar service are not caught here.
        /// </summary>
        public async Task<bool> AddAppointmentRequestToCalendar()
        {
            var success = await _calendarService.AddToCalendar(AppointmentRequest);
            if (success)
            {
                await _snackbarService.DisplaySnackbar(AppResources.AppointmentAddedToCalendarSnackbarMessage, SnackbarViewAnimation.Translate);
                return true;
            }

            Logger.Error("AppointmentMakingManager -> AddAppointmentRequestToCalendar : cannot update calendar");
            return false;
        }

        /// <summary>
        /// Same flow as AddAppointmentRequestToCalendar, but for an existing appointment.
        /// </summary>
        public async Task<bool> AddAppointmentToCalendar(Appointment appointment)
        {
            var success = await _calendarService.AddToCalendar(appointment);
            if (success)
            {
                await _snackbarService.DisplaySnackbar(AppResources.AppointmentAddedToCalendarSnackbarMessage, SnackbarViewAnimation.Translate);
                return true;
            }

            Logger.Error("AppointmentMakingManager -> AddAppointmentToCalendar : cannot update calendar");
            return false;
        }

        private async Task<bool> RefreshIsEligibleToAppointmentMaking()
        {
            try
            {
                // The && short-circuits, so the service access check runs only when the
                // configuration says appointment making is open.
                IsEligibleToAppointmentMaking = IsAppointmentMakingOpen() && await GetHasAccess();
            }
            catch (Exception e)
            {
                Logger.Error("RefreshIsEligibleToAppointmentMaking: ERROR {0}, IsEligibleToAppointmentMaking set to false.", e.Message, e);
                IsEligibleToAppointmentMaking = false;
            }
            IsEligibleToAppointmentMakingChanged?.Invoke(this, IsEligibleToAppointmentMaking);
            return IsEligibleToAppointmentMaking;
        }

        /// <summary>
        /// On failure UserContactInfo keeps its previous value; the flag is cleared and the event
        /// raised on both paths.
        /// </summary>
        private async Task RefreshUserContactInfo()
        {
            IsUserContactInfoRefreshing = true;
            RefreshAppointmentMakingBackdropStarted?.Invoke(this, EventArgs.Empty);

            try
            {
                UserContactInfo = await _appointmentMakingService.GetUserContactInfo();
            }
            catch (Exception e)
            {
                Logger.Error("RefreshUserContactInfo: ERROR {0}.", e.Message, e);
            }

            IsUserContactInfoRefreshing = false;
            UserContactInfoChanged?.Invoke(this, UserContactInfo);
        }

        /// <summary>
        /// Internal so that StartRefreshAll, StartRefreshIncomingAppointments and
        /// RefreshIncomingAppointment can choose forceRefresh. On failure Appointments keeps its
        /// previous list.
        /// </summary>
        internal async Task GetIncomingAppointments(bool forceRefresh)
        {
            IsIncomingAppointmentsRefreshing = true;
            RefreshAppointmentMakingBackdropStarted?.Invoke(this, EventArgs.Empty);

            try
            {
                Appointments = await _appointmentMakingService.GetIncomingAppointments(forceRefresh);
            }
            catch (Exception e)
            {
                Logger.Error("GetIncomingAppointments: ERROR {0}.", e.Message, e);
            }

            IsIncomingAppointmentsRefreshing = false;
            IncomingAppointmentsChanged?.Invoke(this, Appointments.Count());
        }

        private bool IsAppointmentMakingOpen() => _appConfiguration.IsAppointmentMakingOpen;

        private async Task<bool> GetHasAccess() => await _appointmentMakingService.GetHasAccess(true);

        /// <summary>
        /// Requires a non-null object with both email and phone non-blank; a phone of only spaces
        /// makes it invalid.
        /// </summary>
        public bool IsUserContactInfoValid() => UserContactInfo != null && !string.IsNullOrWhiteSpace(UserContactInfo.Email) && !string.IsNullOrWhiteSpace(UserContactInfo.Phone);

        public void ResetPlanning() => Planning = null;
        public void SelectPlanning(Planning planning) => Planning = planning;

        public void ResetAgency() => AppointmentRequest.Agency = null;

        /// <summary>
        /// A null argument is ignored and the email and phone already on the request stay as they
        /// are.
        /// </summary>
        public void SaveUserContactInfo(UserContactInfo userContactInfo)
        {
            if (userContactInfo == null) return;

            AppointmentRequest.Email = userContactInfo.Email;
            AppointmentRequest.Phone = userContactInfo.Phone;
        }

        public void SaveDeafHelpAssistance(DeafHelpAssistance deafHelpAssistance) => AppointmentRequest.DeafHelpAssistance = deafHelpAssistance;

        /// <summary>
        /// A null subject ignores the whole call, while subSubject may be null and is stored as
        /// given.
        /// </summary>
        public void SaveSubject(Subject subject, SubSubject subSubject)
        {
            if (subject == null) return;

            AppointmentRequest.Subject = subject;
            AppointmentRequest.SubSubject = subSubject;
        }

        public void SaveAppointmentType(AppointmentType type) => AppointmentRequest.Type = type;

        /// <summary>
        /// Copies start time, duration and sub-activity id from the chosen slot; a null slot is
        /// ignored.
        /// </summary>
        public void SaveTimeSlot(TimeSlot timeSlot)
        {
            if (timeSlot == null) return;

            AppointmentRequest.StartDateTime = timeSlot.DateTime;
            AppointmentRequest.DurationInMinutes = timeSlot.Duration;
            AppointmentRequest.IdSubActivity = timeSlot.IdSubActivity;
        }

        public void SaveUserComment(string userComment) => AppointmentRequest.Comment = userComment;

        public void SaveAgency(AgencyInfo agency) => AppointmentRequest.Agency = agency;
    }
}
