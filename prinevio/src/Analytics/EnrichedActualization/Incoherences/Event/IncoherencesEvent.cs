/*
 * Analytics event for the incoherences page. The base class carries the event name and the exit
 * action, whose text comes from EXIT_ACTION_MAPPING. This class adds the number of incoherence
 * errors as an integer attribute.
 */
using System.Collections.Generic;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.EnrichedActualization.Incoherences;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.EnrichedActualization.Incoherences.Event
{
    public class IncoherencesEvent : BaseEnrichedActualizationEvent<IncoherencesExitActionType>, IIncoherencesEvent
    {
        #region Fields

        internal static readonly IDictionary<IncoherencesExitActionType, string> EXIT_ACTION_MAPPING = new Dictionary<IncoherencesExitActionType, string>
        {
            { IncoherencesExitActionType.Back, "Back" },
            { IncoherencesExitActionType.Confirm, "Confirmer" },
            { IncoherencesExitActionType.Edit, "Modifier" }
        };

        internal const string EVENT_NAME = "DAC - Incohérences";

        internal const string INCOHERENCES_COUNT_ATTRIBUTE = "Nb incohérences";

        private int _incoherencesCount;

        #endregion

        #region Constructors

        public IncoherencesEvent()
            : base(EVENT_NAME, ValueWrapper.FromMapping(EXIT_ACTION_MAPPING))
        {
        }

        #endregion Constructors

        public void UpdateEvent(IDacIncoherencesViewModel incoherencesViewModel)
        {
            // A null view model or a null error list gives 0. The count is taken when this runs,
            // not when AsEvent is called.
            _incoherencesCount = incoherencesViewModel?.IncoherenceErrors?.Count ?? 0;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var followAnalyticsEvent = base.AsEvent();

            // Appended after the base attributes. It holds the count from the last UpdateEvent, or
            // 0 if UpdateEvent was never called.
            followAnalyticsEvent.SetInt(INCOHERENCES_COUNT_ATTRIBUTE, _incoherencesCount);

            return followAnalyticsEvent;
        }
    }
}
