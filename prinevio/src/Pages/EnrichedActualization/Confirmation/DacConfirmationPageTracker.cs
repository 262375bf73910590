/*
 * Forwards confirmation-page analytics to the injected proxy, sending one fixed key with the view
 * model passed in. A page launch goes through the proxy's Screen call, and every button and
 * download action goes through Event. Callers just pick the method that matches what happened.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation
{
	public class DacConfirmationPageTracker : IDacConfirmationPageTracker
	{
		public const string PageLaunchedKey = "DacConfirmationPageTracker.pageLaunched";
		public const string NextButtonClickedKey = "DacConfirmationPageTracker.nextButtonClickedKey";
		public const string ValidationDoneKey = "DacConfirmationPageTracker.validationDone";
		/// <summary>
		/// Sent from the view model's GoBack override, after it has returned to root, presented
		/// suggestions and triggered the rating service.
		/// </summary>
		public const string AndroidBackKey = "DacConfirmationPageTracker.androidBackKey";
		public const string DownloadPdfButtonClickedKey = "DacConfirmationPageTracker.downloadPdfButtonClickedKey";
		public const string PdfDownloadedKey = "DacConfirmationPageTracker.pdfDownloadedKey";

		private readonly IAnalyticsProxy _proxy;

		public DacConfirmationPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public void PageLaunched(IDacConfirmationViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		public void NextButtonClicked(IDacConfirmationViewModel vm)
		{
			_proxy.Event(NextButtonClickedKey, vm);
		}

		public void DoneClicked(IDacConfirmationViewModel vm)
		{
			_proxy.Event(ValidationDoneKey, vm);
		}

		public void AndroidGoBackClicked(IDacConfirmationViewModel vm)
		{
			_proxy.Event(AndroidBackKey, vm);
		}

		public void DownloadPdfButtonClicked(IDacConfirmationViewModel vm)
		{
			_proxy.Event(DownloadPdfButtonClickedKey, vm);
		}

		public void PdfDownloaded(IDacConfirmationViewModel vm)
		{
			_proxy.Event(PdfDownloadedKey, vm);
		}

	}


}
