/*
 * Ties the agency detail view model to a Localytics screen tag. The constructor stores the facade
 * and immediately registers HandlePageLaunched under a fixed page key, and that handler sends the
 * AGENCES_DETAIL name without reading the view model it receives.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Agencies.Detail;

namespace prinevio.Sources.Analytics.Agencies.Detail
{
  public class LocalyticsAgencyDetailAnalyticsConfigurer
  {
    public const string AGENCES_DETAIL = "Détail agence";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsAgencyDetailAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Agencies.Detail.AgencyDetailViewModel>("AgencyDetailPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (AgencyDetailViewModel vm)
    {
      _facade.TagScreen(AGENCES_DETAIL);
    }
  }
}
