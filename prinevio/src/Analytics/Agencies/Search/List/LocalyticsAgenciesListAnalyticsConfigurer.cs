/*
 * Wires the agency list screen into Localytics. Building the object stores the facade and
 * registers HandlePageLaunched for the agencies list key, and the handler tags AGENCES_LISTE for
 * any AgenciesListViewModel it is given.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Agencies.Search.List;
using System.Collections.Generic;

namespace prinevio.Sources.Analytics.Agencies.Search.List
{
  public class LocalyticsAgenciesListAnalyticsConfigurer
  {
    public const string AGENCES_LISTE = "Liste agences";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsAgenciesListAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      // Registration runs inside the constructor, so no separate setup call is needed after the
      // object is built.
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Agencies.Search.List.AgenciesListViewModel>("AgenciesListPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (AgenciesListViewModel vm)
    {
      _facade.TagScreen(AGENCES_LISTE);
    }
  }
}
