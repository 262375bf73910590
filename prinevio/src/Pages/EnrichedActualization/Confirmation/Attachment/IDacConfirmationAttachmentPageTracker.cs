/*
 * Tracking hooks for the confirmation attachment page. PageLaunched also receives the declaration,
 * and UploadAttachmentClicked receives the tapped DacAttachmentData. Every other call gets only
 * the view model, whose LastTab and HasSuggestions are available to read.
 */
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using SeldeTo.Core.Component.Navigation;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment
{
	public interface IDacConfirmationAttachmentPageTracker
	{
		void PageLaunched(IDacConfirmationAttachmentViewModel vm, IEnrichedActualizationDeclaration declaration);
		void GoBackClicked(IDacConfirmationAttachmentViewModel vm);
		void UploadLaterButtonClicked(IDacConfirmationAttachmentViewModel vm);
		void UploadNowButtonClicked(IDacConfirmationAttachmentViewModel vm);
		void UploadAttachmentClicked(IDacConfirmationAttachmentViewModel vm, DacAttachmentData attachment);
		void DoneButtonClicked(IDacConfirmationAttachmentViewModel vm);
	}
}
