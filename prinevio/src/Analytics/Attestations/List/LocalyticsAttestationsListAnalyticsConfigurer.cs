/*
 * Reports the attestations list screen to Localytics by registering HandlePageLaunched under the
 * list page key during construction. The handler sends ATTESTATIONS_LISTE regardless of what the
 * view model contains.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Attestations.List;
using System.Collections.Generic;

namespace prinevio.Sources.Analytics.Attestations.List
{
  public class LocalyticsAttestationsListAnalyticsConfigurer
  {
    public const string ATTESTATIONS_LISTE = "Liste attestations";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsAttestationsListAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      // The facade must be assigned before Initialize runs, because Initialize calls through it.
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Attestations.List.AttestationsListViewModel>("AttestationsListPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (AttestationsListViewModel vm)
    {
      _facade.TagScreen(ATTESTATIONS_LISTE);
    }
  }
}
