using System.Collections.Generic;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.EnrichedActualization.Summary.Event
{
    /// <summary>
    /// FollowAnalytics event for the summary screen. The base class supplies the name and the exit
    /// action, and this class adds the save outcome flags.
    /// </summary>
    public class SummaryEvent : BaseEnrichedActualizationEvent<SummaryExitActionType>, ISummaryEvent
    {
        internal const string EVENT_NAME = "DAC - Validation - Récapitulatif";

        internal const string IS_SUCCESSFUL_ATTRIBUTE = "Réussite";

        internal const string HAS_BEEN_ON_ERROR_ATTRIBUTE = "A eu erreur lors enregistrement";

        /// <summary>
        /// Every SummaryExitActionType that can be set as an exit action needs an entry here, or
        /// the value wrapper has no label to report for it.
        /// </summary>
        internal static readonly IDictionary<SummaryExitActionType, string> EXIT_ACTION_MAPPING =
            new Dictionary<SummaryExitActionType, string>
            {
                {SummaryExitActionType.Back, "Back"},
                {SummaryExitActionType.Continue, "Poursuivre"},
                {SummaryExitActionType.Edit, "Modifier"}
            };

        public bool IsSuccessful { get; set; }

        public bool HasBeenOnError { get; set; }

        /// <summary>
        /// The mapping is static and shared by all instances, so editing it changes the labels of
        /// every summary event.
        /// </summary>
        public SummaryEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(EXIT_ACTION_MAPPING))
        {
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();
            // The base event is built first and the flags are added to it. Both flags are always
            // sent, with false when nothing set them.
            followAnalyticsEvent.SetBoolean(IS_SUCCESSFUL_ATTRIBUTE, IsSuccessful);
            followAnalyticsEvent.SetBoolean(HAS_BEEN_ON_ERROR_ATTRIBUTE, HasBeenOnError);
            return followAnalyticsEvent;
        }
    }
}
