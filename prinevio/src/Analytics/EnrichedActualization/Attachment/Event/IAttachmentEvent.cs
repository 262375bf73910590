/*
 * Declares the exit actions of the attachment step and an event contract updated from that step's
 * view model. LastTabType tells whether the last tab was the application tab or the mail tab.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Analytics.Event;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment;

namespace prinevio.Sources.Analytics.EnrichedActualization.Attachment.Event
{
    public enum AttachmentExitActionType
    {
        Back,
        UploadLater,
        UploadNow,
        Complete
    }

    public interface IAttachmentEvent : IEnrichedActualizationEvent<AttachmentExitActionType>
    {
        void UpdateEvent(IDacConfirmationAttachmentViewModel viewModel);
    }

    public enum LastTabType
    {
        Application,
        Mail
    }
}
