/*
 * Tags the compensation debts screen in Localytics. Construction stores the facade and registers
 * HandlePageLaunched for the debts page key, and the handler sends INDEMNISATION_DEBTS each time
 * without reading the view model.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Compensation.Debts;

namespace prinevio.Sources.Analytics.Compensation.Debts
{
  public class LocalyticsCompensationDebtsAnalyticsConfigurer
  {
    public const string INDEMNISATION_DEBTS = "Trop-perçus";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsCompensationDebtsAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Compensation.Debts.CompensationDebtsViewModel>("CompensationDebtsPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (CompensationDebtsViewModel vm)
    {
      _facade.TagScreen(INDEMNISATION_DEBTS);
    }
  }
}
