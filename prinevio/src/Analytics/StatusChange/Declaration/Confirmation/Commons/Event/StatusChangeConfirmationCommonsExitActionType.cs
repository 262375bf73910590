/*
 * Common confirmation screen exits: back, end, or upload an attachment.
 */
namespace prinevio.Sources.Analytics.StatusChange.Declaration.Confirmation.Commons.Event
{
    public enum StatusChangeConfirmationCommonsExitActionType
    {
        Back,
        End,
        UploadAttachment
    }
}
