/*
 * Wraps another IAppointmentMakingService with a session-scoped cache: five reads go through
 * ResolveAsyncCache under fixed keys, and the other methods go straight to the wrapped service.
 * Every key starts with "AppointmentMaking_", so the end of a user session drops all of them at
 * once. GetHasAccess and GetIncomingAppointments remove their entry first when forceRefresh is
 * set, and they always call the wrapped service with false.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Autofac;
using GalaSoft.MvvmLight.Messaging;
using NodaTime;
using NormeZo.Cache;
using prinevio.Sources.Messaging;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Services.Session;

namespace prinevio.Sources.Services.AppointmentMaking
{
    public class CachedAppointmentMakingService : SessionAwareCachedService, IAppointmentMakingService
    {
        private const string PREFIX_KEY = "AppointmentMaking_";
        /// <summary>
        /// Each key is a fixed string, for example "AppointmentMaking_GetSubjects", so one entry
        /// per method is kept no matter who asks.
        /// </summary>
        private const string GET_CONFIG_PRDVL_KEY = PREFIX_KEY + "GetConfigPrdvl";
        private const string GET_HAS_ACCESS_KEY = PREFIX_KEY + "GetHasAccess";
        private const string GET_INCOMING_APPOINTMENTS_KEY = PREFIX_KEY + "IncomingAppointments";
        private const string GET_SUBJECTS_KEY = PREFIX_KEY + "GetSubjects";
        private const string GET_CANCEL_REASONS_KEY = PREFIX_KEY + "CancelReasons";
        
        private readonly IAppointmentMakingService _baseService;

        public CachedAppointmentMakingService(
            IAppointmentMakingService baseService,
            ICache cache,
            IMessenger messenger)
            : base(cache, messenger)
        {
            _baseService = baseService;
        }

        public override void OnSessionEnded(UserSessionDidEnd message)
        {
            // Clears every key beginning with PREFIX_KEY, which covers all five keys above, so
            // results cached in one session are not served after it ends.
            InvalidateKeysWithPrefix(PREFIX_KEY);
        }

        /// <summary>
        /// Methods whose results depend on arguments, or that change data, are not cached, because
        /// a single fixed key could not tell their results apart.
        /// </summary>
        public Task<NextAppointments> GetNextAppointments(long subSubjectId) => _baseService.GetNextAppointments(subSubjectId);

        public Task<ConfigPrdvl> GetConfigPrdvl()
        {
            return ResolveAsyncCache(GET_CONFIG_PRDVL_KEY, () => _baseService.GetConfigPrdvl());
        }

        public Task<bool> GetHasAccess(bool forceRefresh = false)
        {
            if (forceRefresh)
            {
                // Removing the entry before ResolveAsyncCache looks it up keeps the stored value
                // from being reused on this call.
                Cache.Remove(GET_HAS_ACCESS_KEY);
            }

            // False is passed because refreshing is decided by the cache here, not by the wrapped
            // service.
            return ResolveAsyncCache(GET_HAS_ACCESS_KEY, () => _baseService.GetHasAccess(false));
        }

        public Task<IEnumerable<Appointment>> GetIncomingAppointments(bool forceRefresh = false)
        {
            if (forceRefresh)
            {
                Cache.Remove(GET_INCOMING_APPOINTMENTS_KEY);
            }

            return ResolveAsyncCache(GET_INCOMING_APPOINTMENTS_KEY, () => _baseService.GetIncomingAppointments(false));
        }

        public Task<List<Planning>> GetPlannings(AppointmentType appointmentType, string subjectCode, long subSubjectId) => _baseService.GetPlannings(appointmentType, subjectCode, subSubjectId);

        public Task<AlreadyPlannedAppointment> GetAlreadyPlannedAppointment(string subjectCode) => _baseService.GetAlreadyPlannedAppointment(subjectCode);

        public Task<List<Subject>> GetSubjects()
        {
            return ResolveAsyncCache(GET_SUBJECTS_KEY, () => _baseService.GetSubjects());
        }

        public Task<UserContactInfo> GetUserContactInfo() => _baseService.GetUserContactInfo();

        public Task<bool> MakeAppointment(AppointmentRequest request) => _baseService.MakeAppointment(request);

        /// <summary>
        /// This is an explicit interface implementation, so the cached version can only be reached
        /// through an IAppointmentMakingService reference.
        /// </summary>
        Task<ICollection<AppointmentCancelReason>> IAppointmentMakingService.GetCancellationReasons()
        {
            return ResolveAsyncCache(GET_CANCEL_REASONS_KEY, () => _baseService.GetCancellationReasons());
        }

        public Task<bool> CancelIncomingAppointment(Appointment appointment, AppointmentCancelReason reason)
        {
            return _baseService.CancelIncomingAppointment(appointment, reason);
        }
    }
}
