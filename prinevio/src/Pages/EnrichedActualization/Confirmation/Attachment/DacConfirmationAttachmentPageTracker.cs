/*
 * Sends analytics for the attachment confirmation page through the injected analytics proxy. The
 * page launch goes to the proxy's Screen call with the view model and the declaration. Each button
 * or back action goes to Event with the view model, and the upload-attachment event also passes
 * the chosen attachment. The event keys are public constants, each prefixed with the class name.
 */
using SeldeTo.Analytics;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Declaration;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment
{
	public class DacConfirmationAttachmentPageTracker : IDacConfirmationAttachmentPageTracker
	{
		/// <summary>
		/// Public so other code can refer to the same key strings. Each value is the class name, a
		/// dot, then the event name.
		/// </summary>
		public const string PageLaunchedKey = "DacConfirmationAttachmentPageTracker.pageLaunched";
		public const string GoBackClickedKey = "DacConfirmationAttachmentPageTracker.goBackClicked";
		public const string UploadLaterButtonClickedKey = "DacConfirmationAttachmentPageTracker.uploadLaterButtonClicked";
		public const string UploadNowButtonClickedKey = "DacConfirmationAttachmentPageTracker.uploadNowButtonClicked";
		public const string UploadAttachmentButtonClickedKey = "DacConfirmationAttachmentPageTracker.uploadAttachmentButtonClicked";
		public const string DoneButtonClickedKey = "DacConfirmationAttachmentPageTracker.doneButtonClicked";

		/// <summary>
		/// Every tracking method sends through this proxy. The constructor does not check it for
		/// null.
		/// </summary>
		private readonly IAnalyticsProxy _proxy;

		public DacConfirmationAttachmentPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public void PageLaunched(
			IDacConfirmationAttachmentViewModel vm,
			IEnrichedActualizationDeclaration declaration
		)
		{
			// Only the launch is sent as a screen. It also carries the declaration, which the
			// other methods do not send.
			_proxy.Screen(PageLaunchedKey, vm, declaration);
		}

		public void GoBackClicked(IDacConfirmationAttachmentViewModel vm)
		{
			_proxy.Event(GoBackClickedKey, vm);
		}

		public void UploadLaterButtonClicked(IDacConfirmationAttachmentViewModel vm)
		{
			_proxy.Event(UploadLaterButtonClickedKey, vm);
		}

		public void UploadNowButtonClicked(IDacConfirmationAttachmentViewModel vm)
		{
			_proxy.Event(UploadNowButtonClickedKey, vm);
		}

		public void UploadAttachmentClicked(IDacConfirmationAttachmentViewModel vm, DacAttachmentData attachment)
		{
			// The only event that sends a third argument: the attachment picked for upload.
			_proxy.Event(
				UploadAttachmentButtonClickedKey,
				vm,
				attachment
			);
		}

		public void DoneButtonClicked(IDacConfirmationAttachmentViewModel vm)
		{
			_proxy.Event(DoneButtonClickedKey, vm);
		}
	}
}
