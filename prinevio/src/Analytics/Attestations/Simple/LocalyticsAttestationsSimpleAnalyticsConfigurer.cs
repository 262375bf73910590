/*
 * Tags the attestation format choice screen in Localytics. The constructor keeps the facade and
 * registers HandlePageLaunched under the simple attestation page key, and the handler sends
 * ATTESTATIONS_CHOIX_FORMAT.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Attestations.Simple;

namespace prinevio.Sources.Analytics.Attestations.Simple
{
  public class LocalyticsAttestationsSimpleAnalyticsConfigurer
  {
    public const string ATTESTATIONS_CHOIX_FORMAT = "Choix format attestation";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsAttestationsSimpleAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Attestations.Simple.AttestationsSimpleViewModel>("AttestationsSimplePageTracker.pageLaunched", HandlePageLaunched);
    }

    /// <summary>
    /// Every call sends the same name; the view model is accepted but not read.
    /// </summary>
    public void HandlePageLaunched (AttestationsSimpleViewModel vm)
    {
      _facade.TagScreen(ATTESTATIONS_CHOIX_FORMAT);
    }
  }
}
