/*
 * Sends analytics for the back-to-work simulator result page through the injected analytics proxy.
 * The page launch is reported as a screen view carrying a degressive-allocation flag, and each
 * other action is reported as an event under its own constant key.
 */
using SeldeTo.Analytics;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result
{
    public class BackToWorkSimulatorResultPageTracker : IBackToWorkSimulatorResultPageTracker
    {
        /// <summary>
        /// These key strings are the names the analytics backend receives, so renaming one splits
        /// that metric's history under a new name.
        /// </summary>
        public const string PageLaunchedKey = "BackToWorkSimulatorResultPageTracker.pageLaunched";
        public const string EndButtonClickedKey = "BackToWorkSimulatorResultPageTracker.endButtonClicked";
        public const string GoBackClickedKey = "BackToWorkSimulatorResultPageTracker.goBack";
        public const string UpdateHasAllocationKey = "BackToWorkSimulatorResultPageTracker.updateHasAllocation";
        public const string SimulationHadErrorKey = "BackToWorkSimulatorResultPageTracker.simulationHadError";

        private readonly IAnalyticsProxy _proxy;

        public BackToWorkSimulatorResultPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(bool isAllocationDegressive)
        {
            // Screen is used instead of Event, so the launch counts as a page view and its flag
            // goes along with it.
            _proxy.Screen(PageLaunchedKey, isAllocationDegressive);
        }

        public void EndButtonClicked()
        {
            _proxy.Event(EndButtonClickedKey);
        }
        
        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }
        
        public void UpdateHasAllocation(bool hasAllocation)
        {
            _proxy.Event(UpdateHasAllocationKey, hasAllocation);
        }
        
        public void SimulationHadError()
        {
            _proxy.Event(SimulationHadErrorKey);
        }
    }
}
