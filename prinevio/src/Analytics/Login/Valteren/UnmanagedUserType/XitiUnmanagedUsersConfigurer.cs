/*
 * Registers the badly logged users page launch as an AT Internet screen view under the
 * Authentification chapter, from the constructor; no actions on that page are tagged.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Login.Valteren.UnmanagedUserType
{
    public class XitiUnmanagedUsersConfigurer
    {
        private readonly IAtInternetFacade _facade;

        private const string CHAPITRE = "Authentification";

        private static readonly string SCREEN_BADLY_LOGGED = Screens.Name(CHAPITRE,
                                                                          "Population_mal_loguée");

        public XitiUnmanagedUsersConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;

            // Called here so registration needs no separate step.
            Initialize();
        }

        private void Initialize()
        {
            _facade.RegisterScreen("UnmanagedUsersPageTracker.pageLaunched", SCREEN_BADLY_LOGGED);
        }
    }
}
