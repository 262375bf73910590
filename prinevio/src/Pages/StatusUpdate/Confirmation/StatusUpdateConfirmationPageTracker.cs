/*
 * Reports the status-update confirmation page to IAnalyticsProxy. The page launch is sent as a
 * Screen. The upload-later, upload-now, website and PDF buttons are each sent as an Event,
 * carrying its key constant and the view model.
 */
#region

using SeldeTo.Analytics;

#endregion

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation
{
	public class StatusUpdateConfirmationPageTracker
	{
		/// <summary>
		/// Each key is this class name followed by the action, so these keys do not collide with
		/// the similarly named status-change confirmation keys.
		/// </summary>
		public const string PageLaunchedKey = "StatusUpdateConfirmationPageTracker.pageLaunched";
		public const string UploadLaterButtonClickedKey = "StatusUpdateConfirmationPageTracker.uploadLaterButtonClicked";
		public const string UploadNowButtonClickedKey = "StatusUpdateConfirmationPageTracker.uploadNowButtonClicked";
		public const string WebSiteButtonClickedKey = "StatusUpdateConfirmationPageTracker.webSiteButtonClicked";
		public const string PdfButtonClickedKey = "StatusUpdateConfirmationPageTracker.pdfButtonClicked";

		private readonly IAnalyticsProxy _proxy;

		public StatusUpdateConfirmationPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public virtual void PageLaunched(StatusUpdateConfirmationViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		/// <summary>
		/// Upload later and upload now are reported as separate keys, so the two choices can be
		/// counted apart.
		/// </summary>
		public virtual void UploadLaterButtonClicked(StatusUpdateConfirmationViewModel vm)
		{
			_proxy.Event(UploadLaterButtonClickedKey, vm);
		}

		public virtual void UploadNowButtonClicked(StatusUpdateConfirmationViewModel vm)
		{
			_proxy.Event(UploadNowButtonClickedKey, vm);
		}

		public virtual void WebSiteButtonClicked(StatusUpdateConfirmationViewModel vm)
		{
			_proxy.Event(WebSiteButtonClickedKey, vm);
		}

		public virtual void PdfButtonClicked(StatusUpdateConfirmationViewModel vm)
		{
			_proxy.Event(PdfButtonClickedKey, vm);
		}
	}
}
