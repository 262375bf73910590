/*
 * Exposes only the last StatusUpdateJustificatoryTab of the attachment confirmation view model.
 */
namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment
{
    public interface IStatusUpdateConfirmationAttachmentViewModel
    {
        StatusUpdateJustificatoryTab LastTab { get; }
    }
}
