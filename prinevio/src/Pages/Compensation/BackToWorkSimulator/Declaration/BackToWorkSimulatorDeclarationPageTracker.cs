/*
 * Sends the back-to-work simulator declaration page's analytics through the injected
 * IAnalyticsProxy. The page launch is a screen view that carries the view model, and the back and
 * simulate buttons are sent as named events. The keys are public constants, so other code can use
 * the same identifiers.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration
{
    public class BackToWorkSimulatorDeclarationPageTracker : IBackToWorkSimulatorDeclarationPageTracker
    {
        public const string PageLaunchedKey = "BackToWorkSimulatorDeclarationPageTracker.pageLaunched";
        public const string SimulateButtonClickedKey = "BackToWorkSimulatorDeclarationPageTracker.simulateButtonClicked";
        public const string GoBackClickedKey = "BackToWorkSimulatorDeclarationPageTracker.goBack";

        private readonly IAnalyticsProxy _proxy;

        public BackToWorkSimulatorDeclarationPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(IBackToWorkSimulatorDeclarationViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public void GoBackClicked()
        {
            _proxy.Event(GoBackClickedKey);
        }

        public void SimulateButtonClicked()
        {
            _proxy.Event(SimulateButtonClickedKey);
        }
    }
}
