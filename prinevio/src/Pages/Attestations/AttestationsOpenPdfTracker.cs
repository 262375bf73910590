/*
 * Sends the attestations page launch to the analytics proxy as a screen event, under a fixed key
 * and carrying the page's view model.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Attestations
{
    public class AttestationsOpenPdfTracker
    {
        public const string PageLaunchedKey = "AttestationsOpenPdfTracker.pageLaunched";

        private readonly IAnalyticsProxy _proxy;

        public AttestationsOpenPdfTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(AttestationsViewModelBase vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);

        }
    }
}
