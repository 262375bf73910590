/*
 * Reports the terms of use page to analytics as a screen, keyed by PageLaunchedKey and carrying
 * the view model as context.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Informations.Cgu
{
    public class CguPageTracker
    {
        public const string PageLaunchedKey = "CguPageTracker.pageLaunched";

        readonly IAnalyticsProxy _proxy;

        public CguPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(CguViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }
    }
}
