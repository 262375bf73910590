/*
 * Reports the compensation page to Localytics under one of two screen names, chosen by login
 * state. The constructor keeps the facade and registers HandlePageLaunched under the compensation
 * page key.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Compensation;

namespace prinevio.Sources.Analytics.Compensation
{
  public class LocalyticsCompensationAnalyticsConfigurer
  {
    public const string INDEMNISATION_NON_CONNECTE = "Mon Indemnisation déconnecté";

    public const string INDEMNISATION_DETAILS = "Mon Indemnisation connecté";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsCompensationAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Compensation.CompensationViewModel>("CompensationPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (CompensationViewModel vm)
    {
      // IsLoggedIn is read at the moment the handler runs. A logged-in user gets
      // INDEMNISATION_DETAILS and anyone else gets INDEMNISATION_NON_CONNECTE, so exactly one tag
      // goes out.
      if (vm.IsLoggedIn)
      {
        _facade.TagScreen(INDEMNISATION_DETAILS);
      }
      else
      {
        _facade.TagScreen(INDEMNISATION_NON_CONNECTE);
      }
    }
  }
}
