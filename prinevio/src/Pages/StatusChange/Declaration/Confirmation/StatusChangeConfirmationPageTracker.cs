/*
 * Reports the status-change confirmation page to IAnalyticsProxy. The page launch is sent as a
 * Screen, and the upload-now and upload-later choices are sent as Events with the view model.
 */
#region

using SeldeTo.Analytics;

#endregion

namespace prinevio.Sources.Pages.StatusChange.Declaration.Confirmation
{
	public class StatusChangeConfirmationPageTracker
	{
		public const string PageLaunchedKey = "StatusChangeConfirmationPageTracker.pageLaunched";
		/// <summary>
		/// The key prefix differs from StatusUpdateConfirmationPageTracker's, so the same button
		/// names on the two confirmation pages are reported separately.
		/// </summary>
		public const string UploadNowButtonClickedKey = "StatusChangeConfirmationPageTracker.uploadNowButtonClicked";
		public const string UploadLaterButtonClickedKey = "StatusChangeConfirmationPageTracker.uploadLaterButtonClicked";

		private readonly IAnalyticsProxy _proxy;

		public StatusChangeConfirmationPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public virtual void PageLaunched(StatusChangeConfirmationViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		public virtual void UploadNowButtonClicked(StatusChangeConfirmationViewModel vm)
		{
			_proxy.Event(UploadNowButtonClickedKey, vm);
		}

		public virtual void UploadLaterButtonClicked(StatusChangeConfirmationViewModel vm)
		{
			_proxy.Event(UploadLaterButtonClickedKey, vm);
		}
	}
}
