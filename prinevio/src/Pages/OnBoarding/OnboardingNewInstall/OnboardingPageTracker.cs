/*
 * Reports onboarding activity for a new install to IAnalyticsProxy. The page launch is sent as a
 * Screen, the end and skip buttons as Events, and each call carries its key and the view model.
 */
#region

using SeldeTo.Analytics;

#endregion

namespace prinevio.Sources.Pages.Onboarding.OnboardingNewInstall
{
	public class OnboardingPageTracker
	{
		public const string PageLaunchedKey = "OnboardingPageTracker.pageLaunched";
		public const string EndButtonClickedKey = "OnboardingPageTracker.endButtonClicked";
		public const string SkipButtonClickedKey = "OnboardingPageTracker.skipButtonClicked";

		private readonly IAnalyticsProxy _proxy;

		public OnboardingPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public virtual void PageLaunched(OnboardingPageViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		public virtual void EndButtonClicked(OnboardingPageViewModel vm)
		{
			_proxy.Event(EndButtonClickedKey, vm);
		}

		public virtual void SkipButtonClicked(OnboardingPageViewModel vm)
		{
			_proxy.Event(SkipButtonClickedKey, vm);
		}
	}
}
