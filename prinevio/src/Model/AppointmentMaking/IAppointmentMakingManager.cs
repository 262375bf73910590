/*
 * Contract for booking appointments and the data around them. Contact info and incoming
 * appointments each have a Start method, an Is...Refreshing flag and a change event, alongside
 * eligibility and plannings. A Save method is provided for each booking choice, and
 * MakeAppointment reports success as a bool. Fetch, cancel and calendar calls are awaitable Tasks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;

namespace prinevio.Sources.Model.AppointmentMaking
{
    public interface IAppointmentMakingManager
    {
        /// <summary>
        /// Each event carries its new value: a bool for eligibility, the contact info itself, and
        /// an int for incoming appointments.
        /// </summary>
        event EventHandler RefreshAppointmentMakingBackdropStarted;
        event EventHandler<bool> IsEligibleToAppointmentMakingChanged;
        event EventHandler<UserContactInfo> UserContactInfoChanged;
        event EventHandler<int> IncomingAppointmentsChanged;

        bool NeedRefreshBackdrop { get; set; }
        bool IsUserContactInfoRefreshing { get; }
        bool IsIncomingAppointmentsRefreshing { get; }
        bool IsEligibleToAppointmentMaking { get; }
        UserContactInfo UserContactInfo { get; }
        bool IsUserNeedingDeafHelp { get; }
        List<Planning> Plannings { get; }
        Planning Planning { get; set; }
        bool HasPlanning { get; }
        int AgencyCount { get; }
        AppointmentRequest AppointmentRequest { get; }
        IEnumerable<Appointment> Appointments { get; }

        /// <summary>
        /// Init and the Start methods return nothing to await, unlike the Task methods below;
        /// callers get their outcome through the properties and events above.
        /// </summary>
        void Init();
        void InitAppointmentMaking();
        void StartRefreshAll();
        void StartRefreshUserContactInfo();
        void StartRefreshIncomingAppointments();
        Task<List<Subject>> GetSubjects();
        Task<ConfigPrdvl> GetConfigPrdvl();
        Task<AlreadyPlannedAppointment> GetAlreadyPlannedAppointment();
        Task<NextAppointments> GetNextAppointments();
        Task<byte[]> DownloadPdf(string url);

        Task<List<Planning>> GetPlannings();

        bool IsUserContactInfoValid();
        Task<bool> MakeAppointment();
        Task<Appointment> RefreshIncomingAppointment(string id);
        Task<ICollection<AppointmentCancelReason>> GetCancellationReasons();
        Task<bool> CancelAppointment(Appointment appointment, AppointmentCancelReason reason);
        void ResetPlanning();
        void SelectPlanning(Planning planning);
        void ResetAgency();
        Task<bool> AddAppointmentRequestToCalendar();
        Task<bool> AddAppointmentToCalendar(Appointment appointment);

        /// <summary>
        /// Each Save method takes the value picked for one booking choice; SaveSubject takes a
        /// subject together with its sub-subject.
        /// </summary>
        void SaveUserContactInfo(UserContactInfo userContactInfo);
        void SaveDeafHelpAssistance(DeafHelpAssistance deafHelpAssistance);
        void SaveSubject(Subject subject, SubSubject subSubject);
        void SaveAppointmentType(AppointmentType type);
        void SaveTimeSlot(TimeSlot timeSlot);
        void SaveUserComment(string userComment);
        void SaveAgency(AgencyInfo agency);
    }
}
