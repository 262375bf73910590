/*
 * Tags the attestation confirmation page in Localytics. The constructor saves the facade, then
 * Initialize registers HandlePageLaunched for that page's key, and the handler sends the same
 * screen name on every call.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Attestations.Confirmation;

namespace prinevio.Sources.Analytics.Attestations.Confirmation
{
  public class LocalyticsAttestationsConfirmationAnalyticsConfigurer
  {
    public const string ATTESTATIONS_CONFIRM_COURRIER = "Confirmation attestation courrier";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsAttestationsConfirmationAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Attestations.Confirmation.AttestationsConfirmationViewModel>("AttestationsConfirmationPageTracker.pageLaunched", HandlePageLaunched);
    }

    /// <summary>
    /// The view model parameter matches the type given to RegisterScreen, but the tag sent does not
    /// depend on it.
    /// </summary>
    public void HandlePageLaunched (AttestationsConfirmationViewModel vm)
    {
      _facade.TagScreen(ATTESTATIONS_CONFIRM_COURRIER);
    }
  }
}
