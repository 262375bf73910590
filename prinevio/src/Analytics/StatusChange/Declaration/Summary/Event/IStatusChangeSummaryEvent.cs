/*
 * Status-change summary analytics event, initialized from the summary view model, with back or
 * continue as the exit.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.StatusChange.Declaration.Summary;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Summary.Event
{
    public interface IStatusChangeSummaryEvent : IEvent<StatusChangeSummaryExitActionType>
    {
        void InitializeEvent(StatusChangeSummaryViewModel vm);
    }
}
