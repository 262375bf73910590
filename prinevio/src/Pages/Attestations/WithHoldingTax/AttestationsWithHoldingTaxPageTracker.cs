/*
 * Sends analytics for the withholding-tax attestation page. Each method passes a fixed key and the
 * page's view model to the injected analytics proxy: the page launch is reported as a screen view,
 * and the post, PDF and go-back buttons are reported as events.
 */
using prinevio.Sources.Pages.Attestations;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Attestations.WithHoldingTax
{
    public class AttestationsWithHoldingTaxPageTracker
	{
		/// <summary>
		/// Each key is the class name followed by the action, so events from this page are grouped
		/// under one prefix.
		/// </summary>
		public const string PageLaunchedKey = "AttestationsWithHoldingTaxPageTracker.pageLaunched";
		public const string PostButtonClickedKey = "AttestationsWithHoldingTaxPageTracker.postButtonClicked";
		public const string PdfButtonClickedKey = "AttestationsWithHoldingTaxPageTracker.pdfButtonClicked";
		public const string GoBackButtonClickedKey = "AttestationsWithHoldingTaxPageTracker.goBackButtonClicked";

		private readonly IAnalyticsProxy _proxy;

		public AttestationsWithHoldingTaxPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

        public virtual void PageLaunched(AttestationsWithHoldingTaxViewModel vm)
		{
			// Screen is used only for the launch. The three button methods below call Event
			// instead.
			_proxy.Screen(PageLaunchedKey, vm);
		}

        public virtual void PostButtonClicked(AttestationsWithHoldingTaxViewModel vm)
        {
			_proxy.Event(PostButtonClickedKey, vm);
        }

        public virtual void PdfButtonClicked(AttestationsWithHoldingTaxViewModel vm)
        {
			_proxy.Event(PdfButtonClickedKey, vm);
        }

        public virtual void GoBackButtonClicked(AttestationsWithHoldingTaxViewModel vm)
        {
			_proxy.Event(GoBackButtonClickedKey, vm);
        }
    }
}
