/*
 * Attachment confirmation screen exits: back, later, or now.
 */
namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Attachment.Event
{
    public enum StatusChangeConfirmationAttachmentExitActionType
    {
        Back,
        Later,
        Now
    }
}
