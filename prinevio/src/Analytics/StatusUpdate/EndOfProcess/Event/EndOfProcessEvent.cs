/*
 * Accumulates the attributes of one end-of-process analytics event and turns them into a
 * FollowAnalytics event. Initialize sets the user-level values: new versus edit, and the regional
 * code. Update refreshes the values derived from the declaration and the device. SetType records
 * how the process ended, and AsEvent writes everything out as attributes. The two mapping tables
 * give the label sent for each enum value.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using System.Collections.Generic;
using NormeZo.CrossDevice;
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Analytics.StatusUpdate.EndOfProcess.Event
{
    /// <summary>
    /// Implementation of IEndOfProcessEvent.
    /// </summary>
    public class EndOfProcessEvent : IEndOfProcessEvent
    {
        /// <summary>
        /// Only these five end types have labels here; ValueWrapper uses this table when rendering
        /// Type.
        /// </summary>
        internal static readonly IDictionary<EndOfProcessType, string> END_OF_PROCESS_TYOE_MAPPING =
            new Dictionary<EndOfProcessType, string>
            {
                { EndOfProcessType.WithoutAttachment, "finSansJustif" },
                { EndOfProcessType.WithAttachmentsAppTab, "finViaApp" },
                { EndOfProcessType.WithAttachmentMailTab, "finCourriers" },
                { EndOfProcessType.WithAttachmentBack, "finBackAvecJustif" },
                { EndOfProcessType.Upload, "finUpload" }
            };

        /// <summary>
        /// Only New and Edit have labels for the EtatActu attribute.
        /// </summary>
        internal static readonly IDictionary<ActualizationState, string> ACTUALIZATION_STATE_MAPPING =
            new Dictionary<ActualizationState, string>
            {
                { ActualizationState.New, "premiereSaisie" },
                { ActualizationState.Edit, "modification" }
            };

        /// <summary>
        /// These are the event name and attribute keys; renaming them changes what the analytics
        /// service receives.
        /// </summary>
        internal const string EVENT_NAME = "Actualisation Fin Processus";

        internal const string REALIZED_EVENTS_ATTRIBUTE = "EvenementsRealises";
        internal const string INSTALLED_APPLICATIONS_ATTRIBUTE = "ApplicationsInstallées";
        internal const string TYPE_ATTRIBUTE = "Type";
        internal const string ACTUALIZATION_STATE_ATTRIBUTE = "EtatActu";
        internal const string STILL_LOOKING_FOR_A_JOB_ATTRIBUTE = "Toujours en recherche emploi";
        internal const string REGIONAL_MANAGEMENT_ATTRIBUTE = "DR";

        /// <summary>
        /// This is null until Update runs, and also when the answer is neither YES nor NO; AsEvent
        /// then passes "N/A" as the fallback.
        /// </summary>
        private bool? _stillLookingForAJob;
        /// <summary>
        /// This is assigned only in Initialize, so it stays null if AsEvent runs without
        /// Initialize.
        /// </summary>
        private string _regionalManagement;

        /// <summary>
        /// Creates a new EndOfProcessEvent
        /// </summary>
        public EndOfProcessEvent()
        {
            RealizedEvents = new RealizedEvents();
            InstalledApplications = new InstalledApplications();
            Type = ValueWrapper.FromMapping(END_OF_PROCESS_TYOE_MAPPING);
            State = ValueWrapper.FromMapping(ACTUALIZATION_STATE_MAPPING);
        }

        internal RealizedEvents RealizedEvents { get; }

        internal InstalledApplications InstalledApplications { get; }

        private IValueWrapper<EndOfProcessType> Type { get; }

        private IValueWrapper<ActualizationState> State { get; }

        /// <inheritdoc/>
        public void Initialize(IPeUser user)
        {
            // IsUpdateAvailable() returning true selects Edit, and false selects New.
            State.Value = user.StatusInfo.IsUpdateAvailable() ? ActualizationState.Edit : ActualizationState.New;

            string assedicCode = user.UserInfo.AssedicCode;
            // A null, empty or whitespace code becomes "N/A", so after Initialize the DR attribute
            // is never blank.
            _regionalManagement = !string.IsNullOrWhiteSpace(assedicCode) ? assedicCode : "N/A";
        }

        /// <inheritdoc/>
        public void Update(IUserStatusDeclaration declaration, IDeviceService deviceService)
        {
            RealizedEvents.Update(declaration);
            InstalledApplications.Update(deviceService);
            // The ?. operator guards only declaration itself: a null declaration yields a null
            // answer and so a null flag.
            _stillLookingForAJob = ConvertAnswerStateToBool(declaration?.LookingForAJob.Answer);
        }

        /// <inheritdoc/>
        public void SetType(EndOfProcessType type)
        {
            Type.Value = type;
        }

        /// <inheritdoc/>
        /// <returns>The mapped Event.</returns>
        public FollowAnalyticsEvent AsEvent()
        {
            // Each call builds a new event from the current fields, so Update and SetType must
            // come first for the event to reflect the latest state.
            var analyticsEvent = new FollowAnalyticsEvent(EVENT_NAME);
            analyticsEvent.SetString(REALIZED_EVENTS_ATTRIBUTE, RealizedEvents.ToString());
            analyticsEvent.SetString(INSTALLED_APPLICATIONS_ATTRIBUTE, InstalledApplications.ToString());
            analyticsEvent.SetString(TYPE_ATTRIBUTE, Type.ToString());
            analyticsEvent.SetString(ACTUALIZATION_STATE_ATTRIBUTE, State.ToString());
            analyticsEvent.SetNullableBoolean(STILL_LOOKING_FOR_A_JOB_ATTRIBUTE, _stillLookingForAJob, "N/A");
            analyticsEvent.SetString(REGIONAL_MANAGEMENT_ATTRIBUTE, _regionalManagement);

            return analyticsEvent;
        }

        /// <summary>
        /// Maps YES to true and NO to false; null or any other state gives null.
        /// </summary>
        private bool? ConvertAnswerStateToBool(AnswerState? answerState)
        {
            switch (answerState)
            {
                case AnswerState.YES:
                    return true;
                case AnswerState.NO:
                    return false;
                default:
                    return null;
            }
        }
    }
}
