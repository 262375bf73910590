/*
 * Tracking hooks for the back-to-work simulator declaration page: launch with its view model, then
 * the back and simulate taps.
 */
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration
{
    public interface IBackToWorkSimulatorDeclarationPageTracker
    {
        void PageLaunched(IBackToWorkSimulatorDeclarationViewModel vm);
        void GoBackClicked();
        void SimulateButtonClicked();
    }
}
