/*
 * Tags a Follow Analytics screen for each onboarding page shown after a new install: the
 * constructor registers OnPageLaunched under the page-launched key, and each launch builds the
 * screen name from the view model's current page number.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.OnBoarding.NewInstall;

namespace prinevio.Sources.Analytics.OnBoarding.NewInstall
{
    /// <summary>
    /// Configurer of analytics for the OnBoarding's new install members
    /// </summary>
    public class FollowOnBoardingNewInstallAnalyticsConfigurer
    {
        /// <summary>
        /// Composite format string; for a CurrentPageNumber of 2 it yields "Onboarding - Page 2".
        /// </summary>
        internal const string SCREEN = "Onboarding - Page {0}";

        private readonly IFollowAnalyticsFacade _facade;

        public FollowOnBoardingNewInstallAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
        {
            _facade = followAnalytics;

            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen<IOnBoardingNewInstallViewModel>("OnBoardingNewInstallPageTracker.pageLaunched", OnPageLaunched);
        }

        internal void OnPageLaunched(IOnBoardingNewInstallViewModel viewModel)
        {
            _facade.TagScreen(string.Format(SCREEN, viewModel.CurrentPageNumber));
        }
    }
}
