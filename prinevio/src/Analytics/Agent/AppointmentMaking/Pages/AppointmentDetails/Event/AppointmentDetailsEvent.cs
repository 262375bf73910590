/*
 * Collects what the user did on the appointment-details page and writes it as attributes on one
 * analytics event. InitializeEvent resets every field for a new page visit, the Update/Mark
 * methods change fields as actions happen, and AsEvent adds them to the event the base class
 * builds from EVENT_NAME and the exit-action mapping. The cancellation error flag is three-state:
 * null until a result arrives, then the first true is kept until the next InitializeEvent.
 * Appointment types become channel labels through a static mapper that the static constructor
 * fills.
 */
using System.Collections.Generic;
using NormeZo.Utils.Converters;

using SeldeTo.Analytics.Providers.FollowAnalytics;

using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.AppointmentDetails.Event
{
    public class AppointmentDetailsEvent : BaseEvent<AppointmentDetailsExitActionType>,
        IAppointmentDetailsEvent
    {
        internal const string EVENT_NAME = "Détail RDV pris";
        internal const string HAS_ADDED_TO_CALENDAR_ATTRIBUTE =
            "A ajouté à son agenda";
        internal const string APPOINTMENT_TYPE_ATTRIBUTE = "Canal de RDV";
        internal const string HAS_CANCELLED_APPOINTMENT_ATTRIBUTE = "A annulé RDV";
        internal const string HAS_BEEN_ON_ERROR_ATTRIBUTE = "A été en erreur";
        internal const string APPOINTMENT_CANCEL_REASON_ATTRIBUTE = "RDV annulé";

        internal const string APPOINTMENT_TYPE_AGENCY_VALUE = "agence";
        internal const string APPOINTMENT_TYPE_PHONE_VALUE = "téléphone";
        internal const string APPOINTMENT_TYPE_VISIO_VALUE = "visio";

        /// <summary>
        /// Passed to the base constructor through ValueWrapper.FromMapping, so every exit action
        /// set on this event must have an entry here. It can use the private constants declared
        /// further down because const values are fixed at compile time.
        /// </summary>
        internal static readonly IDictionary<AppointmentDetailsExitActionType, string> ExitActionMap =
            new Dictionary<AppointmentDetailsExitActionType, string>
            {
                { AppointmentDetailsExitActionType.Back, "Back" },
                { AppointmentDetailsExitActionType.NavigateToAgency, NAVIGATE_TO_AGENCY_EXIT },
                { AppointmentDetailsExitActionType.AddAppointmentToCalendar, ADD_APPOINTMENT_TO_CALENDAR_EXIT },
                { AppointmentDetailsExitActionType.DownloadPdf, DOWNLOAD_PDF_EXIT },
                { AppointmentDetailsExitActionType.OpenVisio, OPEN_VISIO_EXIT }
            };
        /// <summary>
        /// Filled in the static constructor, which runs before the first instance or static member
        /// is used. Only Agency, Phone and Visio are mapped.
        /// </summary>
        private static readonly Mapper<AppointmentType, string> _analyticsAppointmentTypeMapper;

        private bool _hasAddedToCalendar;
        private AppointmentType _appointmentType;
        private bool _appointmentCancelClicked;
        /// <summary>
        /// Null means no cancellation result has been reported since the last InitializeEvent.
        /// </summary>
        private bool? _appointmentCancelHadError;
        private string _appointmentCancelReason;

        private const string NAVIGATE_TO_AGENCY_EXIT = "itinéraire";
        private const string ADD_APPOINTMENT_TO_CALENDAR_EXIT = "ajouter à mon agenda";
        private const string DOWNLOAD_PDF_EXIT = "Pdf visio";
        private const string OPEN_VISIO_EXIT = "Accès visio";

        public AppointmentDetailsEvent()
            : base(EVENT_NAME,
                ValueWrapper.FromMapping(ExitActionMap))
        {
        }

        /// <summary>
        /// Must run at the start of each page visit, or values from an earlier visit would be sent.
        /// The cancel reason starts as "N/A" so the attribute still has a value when no reason is
        /// picked.
        /// </summary>
        public void InitializeEvent(AppointmentType appointmentType)
        {
            _hasAddedToCalendar = false;
            _appointmentType = appointmentType;
            _appointmentCancelClicked = false;
            _appointmentCancelHadError = null;
            _appointmentCancelReason = "N/A";
        }

        public void UpdateHasAddToCalendar(bool hasAddToCalendar)
        {
            _hasAddedToCalendar = hasAddToCalendar;
        }

        public void MarkAppointmentIsCancelled()
        {
            _appointmentCancelClicked = true;
        }

        public void UpdateCancelReason(string cancelReason)
        {
            _appointmentCancelReason = cancelReason;
        }

        /// <summary>
        /// Keeps the first error. Starting from null, false then true gives true; true then false
        /// stays true, because a stored true is never overwritten.
        /// </summary>
        public void UpdateAppointmentCancelResult(bool hadError)
        {
            if (!_appointmentCancelHadError.HasValue)
            {
                _appointmentCancelHadError = hadError;
                return;
            }

            if (_appointmentCancelHadError == false)
            {
                _appointmentCancelHadError = hadError;
            }
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var analyticsEvent = base.AsEvent();

            analyticsEvent.SetBoolean(HAS_ADDED_TO_CALENDAR_ATTRIBUTE, _hasAddedToCalendar);
            // ToOrDefault is given null as its default, so an unmapped appointment type sends a
            // null channel.
            analyticsEvent.SetString(APPOINTMENT_TYPE_ATTRIBUTE, _analyticsAppointmentTypeMapper.ToOrDefault(_appointmentType, null));
            analyticsEvent.SetBoolean(HAS_CANCELLED_APPOINTMENT_ATTRIBUTE, _appointmentCancelClicked);
            analyticsEvent.SetString(APPOINTMENT_CANCEL_REASON_ATTRIBUTE, _appointmentCancelReason);
            // The nullable flag is passed along with "N/A" for the case where no cancellation
            // result was recorded.
            analyticsEvent.SetNullableBoolean(HAS_BEEN_ON_ERROR_ATTRIBUTE, _appointmentCancelHadError, "N/A");

            return analyticsEvent;
        }

        static AppointmentDetailsEvent()
        {
            _analyticsAppointmentTypeMapper = new Mapper<AppointmentType, string>
            {
                { AppointmentType.Agency, APPOINTMENT_TYPE_AGENCY_VALUE },
                { AppointmentType.Phone, APPOINTMENT_TYPE_PHONE_VALUE },
                { AppointmentType.Visio, APPOINTMENT_TYPE_VISIO_VALUE }
            };
        }
    }
}
