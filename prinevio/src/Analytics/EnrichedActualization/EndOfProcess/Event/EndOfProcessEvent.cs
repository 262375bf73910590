/*
 * Collects how a declaration flow ended and turns that state into one analytics event with four
 * string attributes. The end type, process type and declaration type are each held in a value
 * wrapper built from one of the static mappings below, which gives every enum member its text. The
 * installed-application list is read from a device service on request. Callers run the setters as
 * the flow moves on; AsEvent reads whatever was last set. Nothing is reset between calls, so one
 * instance can be tagged more than once and keeps earlier values.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using NormeZo.CrossDevice;

namespace prinevio.Sources.Analytics.EnrichedActualization.EndOfProcess.Event
{
    public class EndOfProcessEvent : IEndOfProcessEvent
    {
        #region Fields

        /// <summary>
        /// Text sent for each actualization end type. The wrapper built from this mapping in the
        /// constructor draws its text from here, so adding an enum member needs an entry here too.
        /// </summary>
        internal static readonly IDictionary<ActualizationEndType, string> ACTUALIZATION_END_TYPE_MAPPING = new Dictionary<ActualizationEndType, string>
        {
            { ActualizationEndType.WithoutSuggestion, "sansSuggestion" },
            { ActualizationEndType.WithSuggestionsLeavingApp, "avecSuggestionSortieApp" },
            { ActualizationEndType.WithSuggestionsWithoutLeavingApp, "avecSuggestionSansSortieApp" }
        };

        /// <summary>
        /// Text sent for each way the process can end; the Upload entry is used by the
        /// upload-finished path, the others by the confirmation and attachment pages.
        /// </summary>
        internal static readonly IDictionary<EndOfProcessType, string> END_OF_PROCESS_TYPE_MAPPING = new Dictionary<EndOfProcessType, string>
        {
            { EndOfProcessType.WithoutAttachment, "finSansJustif" },
            { EndOfProcessType.WithAttachmentAppTab, "finViaApp" },
            { EndOfProcessType.WithAttachmentMailTab, "finCourriers" },
            { EndOfProcessType.WithAttachmentBack, "finBackAvecJustif" },
            { EndOfProcessType.Upload, "finUpload" }
        };

        /// <summary>
        /// Text for the declaration variant: Full is sent as "Avec démarche" and Light as "Sans
        /// démarche".
        /// </summary>
        internal static readonly IDictionary<DacType, string> DAC_TYPE_MAPPING = new Dictionary<DacType, string>
        {
            { DacType.Full, "Avec démarche" },
            { DacType.Light, "Sans démarche" }
        };

        internal const string EVENT_NAME = "DAC Actualisation Fin Processus";

        /// <summary>
        /// Attribute keys do not follow the field names: "Type DAC" carries the actualization end
        /// type, while "Type d'actualisation" carries the DacType.
        /// </summary>
        internal const string ACTUALIZATION_END_TYPE_ATTRIBUTE = "Type DAC";
        internal const string END_OF_PROCESS_TYPE_ATTRIBUTE = "Type";
        internal const string DAC_TYPE_ATTRIBUTE = "Type d'actualisation";
        internal const string INSTALLED_APPLICATIONS_ATTRIBUTE = "ApplicationsInstallées";

        private readonly IValueWrapper<ActualizationEndType> _actualizationEndType;
        private readonly IValueWrapper<EndOfProcessType> _endOfProcessType;
        private readonly IValueWrapper<DacType> _dacType;

        internal readonly InstalledApplications _installedApplications;

        #endregion

        #region Constructors

        public EndOfProcessEvent()
        {
            _actualizationEndType = ValueWrapper.FromMapping(ACTUALIZATION_END_TYPE_MAPPING);
            _endOfProcessType = ValueWrapper.FromMapping(END_OF_PROCESS_TYPE_MAPPING);
            _dacType = ValueWrapper.FromMapping(DAC_TYPE_MAPPING);
            _installedApplications = new InstalledApplications();

            // Default value, so an event tagged before any suggestion choice reports
            // "sansSuggestion". The process type and DAC type get no starting value here.
            _actualizationEndType.Value = ActualizationEndType.WithoutSuggestion;
        }

        #endregion Constructors

        #region Actions
        public void SetActualizationEndType(ActualizationEndType actualizationEndType)
        {
            _actualizationEndType.Value = actualizationEndType;
        }

        public void SetEndOfProcessType(EndOfProcessType endOfProcessType)
        {
            _endOfProcessType.Value = endOfProcessType;
        }

        public void SetDacType(DacType dacType)
        {
            _dacType.Value = dacType;
        }

        /// <summary>
        /// Re-reads the installed applications from the given service on each call instead of
        /// fixing the list at construction.
        /// </summary>
        public void SetInstalledApplications(IDeviceService deviceService)
        {
            _installedApplications.Update(deviceService);
        }

        /// <summary>
        /// Builds a new provider event on every call from the current state. The wrappers and the
        /// application list are left untouched, so a second call repeats any value not changed
        /// since.
        /// </summary>
        public FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = new FollowAnalyticsEvent(EVENT_NAME);

            followAnalyticsEvent.SetString(ACTUALIZATION_END_TYPE_ATTRIBUTE, _actualizationEndType.ToString());
            followAnalyticsEvent.SetString(END_OF_PROCESS_TYPE_ATTRIBUTE, _endOfProcessType.ToString());
            followAnalyticsEvent.SetString(DAC_TYPE_ATTRIBUTE, _dacType.ToString());
            followAnalyticsEvent.SetString(INSTALLED_APPLICATIONS_ATTRIBUTE, _installedApplications.ToString());

            return followAnalyticsEvent;
        }
        #endregion
    }
}
