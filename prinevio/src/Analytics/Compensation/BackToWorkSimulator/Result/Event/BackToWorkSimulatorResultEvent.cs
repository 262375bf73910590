/*
 * Holds the FollowAnalytics exit event for the result step of the back-to-work simulation. Three
 * flags are set separately while the page is open: the degressive flag at launch through
 * InitializeEvent, the allocation flag through UpdateHasAllocation, and HasBeenOnError directly.
 * AsEvent appends all three as boolean attributes to the base event, which turns the exit action
 * into text through ExitActionMapper. A flag that is never set is sent as false.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Analytics.Event;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Result.Event
{
    [ExcludeFromCodeCoverage]
    public class BackToWorkSimulatorResultEvent : BaseEvent<BackToWorkSimulatorResultExitActionType>, IBackToWorkSimulatorResultEvent
    {
        internal const string EVENT_NAME = "Simulation droits 2/2";
        internal const string HAS_BEEN_ON_ERROR_ATTRIBUTE = "A été en erreur";
        /// <summary>
        /// Same attribute label as the degressive flag on the declaration event.
        /// </summary>
        internal const string IS_ALLOCATION_DEGRESSIVE_ATTRIBUTE = "DE dégressif";
        internal const string HAS_ALLOCATION_ATTRIBUTE = "Allocation";

        /// <summary>
        /// Back becomes "Back" and End becomes "Terminer".
        /// </summary>
        internal static readonly IDictionary<BackToWorkSimulatorResultExitActionType, string> ExitActionMapper = new Dictionary<BackToWorkSimulatorResultExitActionType, string>()
        {
            { BackToWorkSimulatorResultExitActionType.Back, "Back" },
            { BackToWorkSimulatorResultExitActionType.End, "Terminer" },
        };

        private bool _isAllocationDegressive;
        private bool _hasAllocation;

        public BackToWorkSimulatorResultEvent() : base(EVENT_NAME, ValueWrapper.FromMapping(ExitActionMapper))
        {
        }

        /// <summary>
        /// Set from outside. Once it is true, nothing in this class sets it back.
        /// </summary>
        public bool HasBeenOnError { get; set; }

        public void InitializeEvent(bool isAllocationDegressive)
        {
            _isAllocationDegressive = isAllocationDegressive;
        }

        public void UpdateHasAllocation(bool hasAllocation)
        {
            _hasAllocation = hasAllocation;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            var analyticsEvent = base.AsEvent();
            analyticsEvent.SetBoolean(HAS_BEEN_ON_ERROR_ATTRIBUTE, HasBeenOnError);
            analyticsEvent.SetBoolean(IS_ALLOCATION_DEGRESSIVE_ATTRIBUTE, _isAllocationDegressive);
            analyticsEvent.SetBoolean(HAS_ALLOCATION_ATTRIBUTE, _hasAllocation);
            return analyticsEvent;
        }
    }
}
