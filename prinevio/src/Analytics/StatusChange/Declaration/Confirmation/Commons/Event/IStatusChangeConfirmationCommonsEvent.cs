/*
 * Analytics event for the common status-change confirmation screen, initialized from its view
 * model; exits are back, end or upload attachment.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Commons;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Commons.Event
{
    public interface IStatusChangeConfirmationCommonsEvent : IEvent<StatusChangeConfirmationCommonsExitActionType>
    {
        void InitializeEvent(StatusChangeConfirmationCommonsViewModel vm);
    }
}
