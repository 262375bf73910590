/*
 * Routes tracker notifications from the simulation result page into the result exit event.
 * RegisterTracker binds five keys: launch, back, end, an allocation update carrying a bool, and a
 * simulation error with no payload. Launch tags the screen and seeds the degressive flag; the
 * other handlers update fields that the event emits when it is built. Two of the keys are literal
 * strings, so they must match exactly the names the page tracker sends.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Result.Event;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Result
{
    [ExcludeFromCodeCoverage]
    public class FollowBackToWorkSimulatorResultAnalyticsConfigurer : BaseEventAnalyticsConfigurer<IBackToWorkSimulatorResultEvent>
    {
        internal const string SCREEN = "Simulation droits 2/2";

        public FollowBackToWorkSimulatorResultAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : this(followAnalytics, () => new BackToWorkSimulatorResultEvent())
        {

        }

        public FollowBackToWorkSimulatorResultAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<IBackToWorkSimulatorResultEvent> eventFactory) : base(followAnalytics, eventFactory, SCREEN)
        {
        }

        protected override void RegisterTracker()
        {
            // The screen payload is a plain bool, the degressive flag, not a view model.
            FollowAnalytics.RegisterScreen<bool>(BackToWorkSimulatorResultPageTracker.PageLaunchedKey, OnPageLaunched);
            FollowAnalytics.RegisterEvent(BackToWorkSimulatorResultPageTracker.GoBackClickedKey, OnBackClicked);
            FollowAnalytics.RegisterEvent(BackToWorkSimulatorResultPageTracker.EndButtonClickedKey, OnEndButtonClicked);
            // Literal key, unlike the PageTracker constants used above.
            FollowAnalytics.RegisterEvent<bool>("BackToWorkSimulatorResultPageTracker.updateHasAllocation", OnUpdateHasAllocation);
            FollowAnalytics.RegisterEvent("BackToWorkSimulatorResultPageTracker.simulationHadError", OnSimulationHadError);
        }

        internal void OnPageLaunched(bool isAllocationDegressive)
        {
            FollowAnalytics.TagScreen(SCREEN);
            Event.InitializeEvent(isAllocationDegressive);
        }

        /// <summary>
        /// Only ever sets the flag to true. A later successful simulation does not clear it here.
        /// </summary>
        internal void OnSimulationHadError()
        {
            Event.HasBeenOnError = true;
        }

        internal void OnBackClicked()
        {
            Event.SetExitAction(BackToWorkSimulatorResultExitActionType.Back);
        }

        internal void OnEndButtonClicked()
        {
            Event.SetExitAction(BackToWorkSimulatorResultExitActionType.End);
        }

        /// <summary>
        /// Can be called more than once; the last value is the one emitted.
        /// </summary>
        internal void OnUpdateHasAllocation(bool hasAllocation)
        {
            Event.UpdateHasAllocation(hasAllocation);
        }
    }
}
