/*
 * Sends the update onboarding page's launch as a screen view and its end-button click as an event
 * to the analytics proxy. Each call uses a fixed key and passes the view model along.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.OnBoarding.Update
{
    public class OnBoardingUpdatePageTracker: IOnBoardingUpdatePageTracker
    {
        public const string PageLaunchedKey = "OnBoardingUpdatePageTracker.pageLaunched";
        public const string EndButtonClickedKey = "OnBoardingUpdatePageTracker.endButtonClicked";

        private readonly IAnalyticsProxy _proxy;

        public OnBoardingUpdatePageTracker(IAnalyticsProxy proxy) => 
            _proxy = proxy;

        public virtual void PageLaunched(IOnBoardingUpdateViewModel viewModel) => _proxy.Screen(PageLaunchedKey, viewModel);
        public virtual void EndButtonClicked(IOnBoardingUpdateViewModel viewModel) => _proxy.Event(EndButtonClickedKey, viewModel);
    }
}
