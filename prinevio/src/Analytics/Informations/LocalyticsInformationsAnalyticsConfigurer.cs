/*
 * Tags the informations page in Localytics. The constructor keeps the facade and at once registers
 * HandlePageLaunched under the informations page key; the handler sends PAGE_INFORMATIONS and does
 * not look at the view model it receives.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Informations;

namespace prinevio.Sources.Analytics.Informations
{
  public class LocalyticsInformationsAnalyticsConfigurer
  {
    public const string PAGE_INFORMATIONS = "Informations";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsInformationsAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Informations.InformationsViewModel>("InformationsPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (InformationsViewModel vm)
    {
      _facade.TagScreen(PAGE_INFORMATIONS);
    }
  }
}
