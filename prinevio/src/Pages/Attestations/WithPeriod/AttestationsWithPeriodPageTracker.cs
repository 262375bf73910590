/*
 * Sends analytics for the attestations-with-period page through an injected IAnalyticsProxy. The
 * page launch goes out as a screen view, and the post, PDF and go-back buttons go out as events.
 * Each call uses one of the fixed keys below and passes the view model along.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Attestations.WithPeriod
{
    public class AttestationsWithPeriodPageTracker
    {
        /// <summary>
        /// Each key is prefixed with the class name and is passed to the proxy unchanged.
        /// </summary>
        public const string PageLaunchedKey = "AttestationsWithPeriodPageTracker.pageLaunched";
        public const string PostButtonClickedKey = "AttestationsWithPeriodPageTracker.postButtonClicked";
        public const string PdfButtonClickedKey = "AttestationsWithPeriodPageTracker.pdfButtonClicked";
        public const string GoBackButtonClickedKey = "AttestationsWithPeriodPageTracker.goBackButtonClicked";

        private readonly IAnalyticsProxy _proxy;

        public AttestationsWithPeriodPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// This is the only method that uses Screen; the three button methods use Event.
        /// </summary>
        public virtual void PageLaunched(AttestationsWithPeriodViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void PostButtonClicked(AttestationsWithPeriodViewModel vm)
        {
            _proxy.Event(PostButtonClickedKey, vm);
        }

        public virtual void PdfButtonClicked(AttestationsWithPeriodViewModel vm)
        {
            _proxy.Event(PdfButtonClickedKey, vm);
        }

        public virtual void GoBackButtonClicked(AttestationsWithPeriodViewModel vm)
        {
            _proxy.Event(GoBackButtonClickedKey, vm);
        }
    }
}
