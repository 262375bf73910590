/*
 * Tags the new-install onboarding page in Localytics. The constructor keeps the facade and
 * registers HandlePageLaunched under the onboarding page key, and the handler sends
 * ONBOARDING_PAGE whatever view model it is given.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Onboarding.OnboardingNewInstall;

namespace prinevio.Sources.Analytics.Onboarding.OnboardingNewInstall
{
  public class LocalyticsOnboardingAnalyticsConfigurer
  {
    public const string ONBOARDING_PAGE = "Onboarding téléchargement";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsOnboardingAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Onboarding.OnboardingNewInstall.OnboardingPageViewModel>("OnboardingPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (OnboardingPageViewModel vm)
    {
      _facade.TagScreen(ONBOARDING_PAGE);
    }
  }
}
