/*
 * Reports the login screen to Localytics. The constructor stores the facade and registers
 * HandlePageLaunched for the login page key, and that handler sends AUTHENTIFICATION each time it
 * is called, ignoring its view model.
 */
using SeldeTo.Analytics.Providers.Localytics;
using prinevio.Sources.Pages.Login;

namespace prinevio.Sources.Analytics.Login
{
  public class LocalyticsLoginAnalyticsConfigurer
  {
    public const string AUTHENTIFICATION = "Authentification";

    private readonly SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade _facade;

    public LocalyticsLoginAnalyticsConfigurer (SeldeTo.Analytics.Providers.Localytics.ILocalyticsFacade facade)
    {
      _facade = facade;
      Initialize();
    }

    private void Initialize ()
    {
      _facade.RegisterScreen<prinevio.Sources.Pages.Login.LoginViewModel>("LoginPageTracker.pageLaunched", HandlePageLaunched);
    }

    public void HandlePageLaunched (LoginViewModel vm)
    {
      _facade.TagScreen(AUTHENTIFICATION);
    }
  }
}
