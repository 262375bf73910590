/*
 * Sends a Follow analytics screen tag named PAGE_CGU each time the CGU page tracker reports that
 * the page launched. The handler is registered once, from the constructor, so creating the object
 * is all the wiring it needs.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Informations.Cgu;

namespace prinevio.Sources.Analytics.Informations.Cgu
{
    public class FollowCguAnalyticsConfigurer
    {
        /// <summary>
        /// Also read by the Xiti CGU configurer to build its screen name.
        /// </summary>
        public const string PAGE_CGU = "CGU";

        private readonly IFollowAnalyticsFacade _followAnalytics;

        public FollowCguAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
        {
            _followAnalytics = followAnalytics;

            Initialize();
        }

        void Initialize()
        {
            _followAnalytics.RegisterScreen<CguViewModel>("CguPageTracker.pageLaunched", HandlePageLaunched);
        }
        public void HandlePageLaunched(CguViewModel vm)
        {
            _followAnalytics.TagScreen(PAGE_CGU);
        }

    }
}
