/*
 * Declares the exit actions of the visio prerequisite screen and the contract of its event, which
 * adds one mark set through MarkByComputerConsulted.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;

namespace prinevio.Sources.Analytics.Agent.AppointmentMaking.Pages.VisioPrerequisite.Event
{
    public enum VisioPrerequisiteExitActionType
    {
        Back,
        Continue,
        Pdf
    }

    public interface IVisioPrerequisiteEvent : IEvent<VisioPrerequisiteExitActionType>
    {
        void MarkByComputerConsulted();
    }
}
