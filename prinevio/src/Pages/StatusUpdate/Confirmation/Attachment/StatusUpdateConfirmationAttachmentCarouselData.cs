/*
 * Abstract base for attachment carousel items: it keeps the declaration confirmation given at
 * construction, and subclasses decide whether the item is an upload.
 */
using prinevio.Sources.Model.User;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment
{
    public abstract class StatusUpdateConfirmationAttachmentCarouselData
    {
        public abstract bool IsUpload { get; }
        public PeUserDeclarationConfirmation Confirmation { get; private set; }

        protected StatusUpdateConfirmationAttachmentCarouselData(PeUserDeclarationConfirmation confirmation)
        {
            Confirmation = confirmation;
        }
    }
}
