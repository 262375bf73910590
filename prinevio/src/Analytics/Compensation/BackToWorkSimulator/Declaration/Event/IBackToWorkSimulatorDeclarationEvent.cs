/*
 * Declares the exit actions of the back-to-work simulator declaration screen and an event contract
 * set up from that screen's view model.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Declaration;

namespace prinevio.Sources.Analytics.Compensation.BackToWorkSimulator.Declaration.Event
{
    public enum BackToWorkSimulatorDeclarationExitActionType
    {
        Back,
        Simulate
    }

    public interface IBackToWorkSimulatorDeclarationEvent : IEvent<BackToWorkSimulatorDeclarationExitActionType>
    {
        void InitializeEvent(IBackToWorkSimulatorDeclarationViewModel vm);
    }
}
