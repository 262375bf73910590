/*
 * Declares the exit actions of the back-to-work simulator result screen and the contract of its
 * event. The event holds whether the allocation is degressive, whether there is an allocation, and
 * an error flag.
 */
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Result.Event
{
    public enum BackToWorkSimulatorResultExitActionType
    {
        Back,
        End
    }

    public interface IBackToWorkSimulatorResultEvent : IEvent<BackToWorkSimulatorResultExitActionType>
    {
        void InitializeEvent(bool isAllocationDegressive);
        void UpdateHasAllocation(bool hasAllocation);
        bool HasBeenOnError { get; set; }
    }
}
