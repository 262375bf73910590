/*
 * Builds the first carousel slide, which offers the upload. In its constructor it takes the full
 * attachment list from the declaration and stores the done and go-to-upload commands. IsUpload is
 * true for this slide.
 */
using System.Collections.Generic;
using System.Windows.Input;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment
{
	public class DacConfirmationAttachmentUploadCarouselData : DacConfirmationAttachmentCarouselData
	{
		//| Public properties

		public string DacConfirmationAttachmentUploadText => AppResources.DacConfirmationAttachmentUploadText;

		public IEnumerable<DacAttachmentData> JustificatoriesForUpload { get; set; }

		//| Constructors

		public DacConfirmationAttachmentUploadCarouselData(IEnrichedActualizationDeclaration declaration, ICommand doneCommand, ICommand goToUploadCommand) : base(declaration)
		{
			// The list is read once here. The public setter is the only way to replace it later.
			SetJustificatoriesForUpload();
			DoneCommand = doneCommand;
			GoToUploadCommand = goToUploadCommand;
		}

		//| Private API

		private void SetJustificatoriesForUpload()
		{
			// Stays null when the declaration is null.
			JustificatoriesForUpload = Declaration?.GetFullAttachmentsList();
		}

		public ICommand DoneCommand { get; }

		public ICommand GoToUploadCommand { get; }

		public override bool IsUpload => true;
	}
}
