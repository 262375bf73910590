using seldeto.analytics.profiders.localytics;
using prinevio.Sources.Pages.Onboarding.OnboardingNewInstall;

namespace prinevio.Sources.Analytics.Onboarding.OnboardingNewInstall
{
  /// <summary>
  /// Tags the onboarding shown after a fresh install. Onboarding after an update is tracked
  /// separately.
  /// </summary>
  public class LocalyticsOnboardingAnalyticsConfigurer
  {
    public const string ONBOARDING_PAGE = "Onboarding téléchargement";

    private readonly seldeto.analytics.profiders.localytics.ILocalyticsFacade _facade;

    public LocalyticsOnboardingAnalyticsConfigurer (seldeto.analytics.profiders.localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      // The key must match the new-install onboarding page's tracker event.
      _facade.RegisterScreen<prinevio.Sources.Pages.Onboarding.OnboardingNewInstall.OnboardingPageViewModel>("OnboardingPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (OnboardingPageViewModel vm)
    {
      _facade.TagScreen(ONBOARDING_PAGE);
    }
  }
}
