/*
 * Tags the payment history screen in Localytics. The constructor stores the facade and registers
 * HandlePageLaunched under the payments page key, and the handler sends INDEMNISATION_PAYMENTS for
 * any view model it is given.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Compensation.Payments;

namespace prinevio.Sources.Analytics.Compensation.Payments
{
  public class LocalyticsCompensationPaymentsAnalyticsConfigurer
  {
    public const string INDEMNISATION_PAYMENTS = "Historique de paiement";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsCompensationPaymentsAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      // Initialize uses _facade, so it must run after the assignment above.
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Compensation.Payments.CompensationPaymentsViewModel>("CompensationPaymentsPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (CompensationPaymentsViewModel vm)
    {
      _facade.TagScreen(INDEMNISATION_PAYMENTS);
    }
  }
}
