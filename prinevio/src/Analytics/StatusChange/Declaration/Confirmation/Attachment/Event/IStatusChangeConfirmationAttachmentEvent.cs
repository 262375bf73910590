/*
 * Analytics event for the status-change confirmation attachment screen, initialized from its view
 * model, with back, later or now exit actions.
 */
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.StatusChange.Declaration.Confirmation.Attachment;

namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Attachment.Event
{
    public interface IStatusChangeConfirmationAttachmentEvent : IEvent<StatusChangeConfirmationAttachmentExitActionType>
    {
        void InitializeEvent(StatusChangeConfirmationAttachmentViewModel vm);
    }
}
