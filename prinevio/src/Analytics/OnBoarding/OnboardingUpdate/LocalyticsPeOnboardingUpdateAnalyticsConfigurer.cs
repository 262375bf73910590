/*
 * Tags the update onboarding page in Localytics. Building the object stores the facade and
 * registers HandlePageLaunched for the update onboarding key, whose handler sends
 * ONBOARDING_MAJ_PAGE and leaves the view model unread.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Onboarding.OnboardingUpdate;

namespace prinevio.Sources.Analytics.Onboarding.OnboardingUpdate
{
  public class LocalyticsPeOnboardingUpdateAnalyticsConfigurer
  {
    public const string ONBOARDING_MAJ_PAGE = "Onboarding montée de version";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsPeOnboardingUpdateAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      // Registration happens during construction, so the handler is attached once the object
      // exists.
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Onboarding.OnboardingUpdate.PeOnboardingUpdatePageViewModel>("PeOnboardingUpdatePageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (PeOnboardingUpdatePageViewModel vm)
    {
      _facade.TagScreen(ONBOARDING_MAJ_PAGE);
    }
  }
}
