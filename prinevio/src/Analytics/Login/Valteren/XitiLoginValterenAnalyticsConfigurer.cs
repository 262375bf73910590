/*
 * Registers the OAuth2 web login launch as an AT Internet screen view at construction time, using
 * a plain screen name rather than one built with Screens.Name.
 */
using SeldeTo.Analytics.Providers.AtInternet;

namespace prinevio.Sources.Analytics.Login.Valteren
{
    public class XitiLoginValterenAnalyticsConfigurer
    {
        private readonly IAtInternetFacade _facade;

        internal const string AUTHENTIFICATION = "Authentification_VALTEREN";

        public XitiLoginValterenAnalyticsConfigurer(IAtInternetFacade facade)
        {
            _facade = facade;

            Initialize();
        }

        private void Initialize()
        {
            // notifications
            _facade.RegisterScreen("OAuth2WebConnectionPageTracker.oAuth2WebConnectionLaunched", AUTHENTIFICATION);
        }
    }
}
