/*
 * Sends a Localytics screen name for the home page that depends on whether the user is logged in.
 * Construction stores the facade and registers HandlePageLaunched under the home page key.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Home;

namespace prinevio.Sources.Analytics.Home
{
  public class LocalyticsHomeAnalyticsConfigurer
  {
    public const string ECRAN_ACCUEIL_DECONNECTE = "Accueil déconnecté";
    public const string ECRAN_ACCUEIL_CONNECTE = "Accueil connecté";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsHomeAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Home.HomeViewModel>("HomePageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (HomeViewModel vm)
    {
      // True gives ECRAN_ACCUEIL_CONNECTE and false gives ECRAN_ACCUEIL_DECONNECTE, so each call
      // sends exactly one tag.
      if (vm.IsLoggedIn)
      {
        _facade.TagScreen(ECRAN_ACCUEIL_CONNECTE);
      }
      else
      {
        _facade.TagScreen(ECRAN_ACCUEIL_DECONNECTE);
      }
    }
  }
}
