/*
 * Covers appointment making end to end: it fetches configuration, access, incoming appointments,
 * plannings, subjects, contact info and cancel reasons, then books or cancels appointments.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;

namespace prinevio.Sources.Services.AppointmentMaking
{
    public interface IAppointmentMakingService
    {
        Task<ConfigPrdvl> GetConfigPrdvl();

        Task<NextAppointments> GetNextAppointments(long subSubjectId);

        /// <summary>
        /// The optional forceRefresh flag defaults to false, both here and in
        /// GetIncomingAppointments.
        /// </summary>
        Task<bool> GetHasAccess(bool forceRefresh = false);

        Task<IEnumerable<Appointment>> GetIncomingAppointments(bool forceRefresh = false);

        /// <summary>
        /// Plannings are looked up by appointment type, subject code and sub-subject id together.
        /// </summary>
        Task<List<Planning>> GetPlannings(AppointmentType appointmentType, string subjectCode, long subSubjectId);

        Task<AlreadyPlannedAppointment> GetAlreadyPlannedAppointment(string subjectCode);

        Task<List<Subject>> GetSubjects();

        Task<UserContactInfo> GetUserContactInfo();

        Task<bool> MakeAppointment(AppointmentRequest request);

        Task<ICollection<AppointmentCancelReason>> GetCancellationReasons();

        /// <summary>
        /// The reason has the same type as the items that GetCancellationReasons returns.
        /// </summary>
        Task<bool> CancelIncomingAppointment(Appointment appointment, AppointmentCancelReason reason);
    }
}
