/*
 * Tracking hooks for the simulator result page; launch carries the degressive flag, and separate
 * calls report whether there is an allocation and any error.
 */
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result
{
    public interface IBackToWorkSimulatorResultPageTracker
    {
        void PageLaunched(bool isAllocationDegressive);
        void EndButtonClicked();
        void GoBackClicked();
        void UpdateHasAllocation(bool hasAllocation);
        void SimulationHadError();
    }
}
