/*
 * Reports onboarding activity to the analytics proxy, tagging each call with a fixed key and the
 * view model it is given. Opening the page is reported as a screen view, and skip, end and page
 * moves are reported as events.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.OnBoarding.NewInstall
{
    public class OnBoardingNewInstallPageTracker : IOnBoardingNewInstallPageTracker
    {
        /// <summary>
        /// Every key is prefixed with the class name, so the entries stay apart from other trackers
        /// that use the same proxy.
        /// </summary>
        public const string PageLaunchedKey = "OnBoardingNewInstallPageTracker.pageLaunched";
        public const string SkipButtonClickedKey = "OnBoardingNewInstallPageTracker.skipButtonClicked";
        public const string EndButtonClickedKey = "OnBoardingNewInstallPageTracker.endButtonClicked";
        public const string GoToNextPageKey = "OnBoardingNewInstallPageTracker.goToNextPage";
        public const string GoToPreviousPageKey = "OnBoardingNewInstallPageTracker.goToPreviousPage";


        private readonly IAnalyticsProxy _proxy;

        public OnBoardingNewInstallPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(IOnBoardingNewInstallViewModel viewModel)
        {
            // This uses Screen rather than Event, so page views are reported apart from user
            // actions.
            _proxy.Screen(PageLaunchedKey, viewModel);
        }

        /// <summary>
        /// Unlike PageLaunched, the event methods are virtual, so a subclass can change how button
        /// and navigation actions are reported.
        /// </summary>
        public virtual void SkipButtonClicked(IOnBoardingNewInstallViewModel viewModel)
        {
            _proxy.Event(SkipButtonClickedKey, viewModel);
        }

        public virtual void EndButtonClicked(IOnBoardingNewInstallViewModel viewModel)
        {
            _proxy.Event(EndButtonClickedKey, viewModel);
        }

        public virtual void GoToNextPage(IOnBoardingNewInstallViewModel viewModel)
        {
            _proxy.Event(GoToNextPageKey, viewModel);
        }

        public virtual void GoToPreviousPage(IOnBoardingNewInstallViewModel viewModel)
        {
            _proxy.Event(GoToPreviousPageKey, viewModel);
        }
    }
}
