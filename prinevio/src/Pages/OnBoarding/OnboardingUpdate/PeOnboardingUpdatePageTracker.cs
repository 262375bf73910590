/*
 * Reports update-onboarding activity to IAnalyticsProxy. The page launch is sent as a Screen, the
 * end and skip buttons as Events, and each key is prefixed with this class name.
 */
#region

using SeldeTo.Analytics;

#endregion

namespace prinevio.Sources.Pages.Onboarding.OnboardingUpdate
{
	public class PeOnboardingUpdatePageTracker
	{
		/// <summary>
		/// These keys differ from OnboardingPageTracker's only by the class-name prefix, which
		/// keeps new-install and update events apart.
		/// </summary>
		public const string PageLaunchedKey = "PeOnboardingUpdatePageTracker.pageLaunched";
		public const string EndButtonClickedKey = "PeOnboardingUpdatePageTracker.endButtonClicked";
		public const string SkipButtonClickedKey = "PeOnboardingUpdatePageTracker.skipButtonClicked";

		private readonly IAnalyticsProxy _proxy;

		public PeOnboardingUpdatePageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public virtual void PageLaunched(PeOnboardingUpdatePageViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		public virtual void EndButtonClicked(PeOnboardingUpdatePageViewModel vm)
		{
			_proxy.Event(EndButtonClickedKey, vm);
		}

		public virtual void SkipButtonClicked(PeOnboardingUpdatePageViewModel vm)
		{
			_proxy.Event(SkipButtonClickedKey, vm);
		}
	}
}
