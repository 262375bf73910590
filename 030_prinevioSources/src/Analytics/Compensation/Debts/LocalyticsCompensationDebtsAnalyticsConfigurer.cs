using seldeto.analytics.profiders.localytics;
using prinevio.Sources.Pages.Compensation.Debts;

namespace prinevio.Sources.Analytics.Compensation.Debts
{
  /// <summary>
  /// Tags the overpayment screen with a fixed name each time it is launched.
  /// </summary>
  public class LocalyticsCompensationDebtsAnalyticsConfigurer
  {
    public const string INDEMNISATION_DEBTS = "Trop-perçus";

    private readonly seldeto.analytics.profiders.localytics.ILocalyticsFacade _facade;

    public LocalyticsCompensationDebtsAnalyticsConfigurer (seldeto.analytics.profiders.localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      // The key must match the debts page's tracker event, or the screen is never reported.
      _facade.RegisterScreen<prinevio.Sources.Pages.Compensation.Debts.CompensationDebtsViewModel>("CompensationDebtsPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (CompensationDebtsViewModel vm)
    {
      _facade.TagScreen(INDEMNISATION_DEBTS);
    }
  }
}
