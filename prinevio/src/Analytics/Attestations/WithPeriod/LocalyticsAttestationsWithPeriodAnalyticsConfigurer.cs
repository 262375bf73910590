/*
 * Chooses between two Localytics screen names for the attestation period page, based on the
 * attestation type the view model carries. The constructor stores the facade and registers
 * HandlePageLaunched under the period page key.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Pages.Attestations.WithPeriod;

namespace prinevio.Sources.Analytics.Attestations.WithPeriod
{
  public class LocalyticsAttestationsWithPeriodAnalyticsConfigurer
  {
    public const string ATTESTATIONS_CHOIX_PERIODE_PAIEMENT = "Choix attestation paiement";
    public const string ATTESTATIONS_CHOIX_PERIODE_INDEMNISEES = "Choix attestation périodes indemnisées";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsAttestationsWithPeriodAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Attestations.WithPeriod.AttestationsWithPeriodViewModel>("AttestationsWithPeriodPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (AttestationsWithPeriodViewModel vm)
    {
      // When Attestation is null, nothing is tagged.
      if (vm.Attestation != null)
      {
        // PAYMENT and LAST_PAYMENT share one screen name and COMPENSATION_PERIOD gets the other.
        // Any other type falls through without sending a tag.
        if (vm.Attestation.AttestationType == AttestationType.PAYMENT || vm.Attestation.AttestationType == AttestationType.LAST_PAYMENT)
        {
          _facade.TagScreen(ATTESTATIONS_CHOIX_PERIODE_PAIEMENT);
        }
        else if (vm.Attestation.AttestationType == AttestationType.COMPENSATION_PERIOD)
        {
          _facade.TagScreen(ATTESTATIONS_CHOIX_PERIODE_INDEMNISEES);
        }
      }
    }
  }
}
