/*
 * Allows the OAuth2 web view to navigate away from any URL, and has cookies cleaned up on exit.
 */
using SeldeTo.Connect.OAuth2.Configuration;

namespace prinevio.Sources.Pages.Login.Valteren
{
    public class OAuth2WebNavigationConfiguration : IOAuth2WebNavigationConfiguration
    {
        public bool ShouldNavigateFrom(string url)
        {
            return true;
        }

        public bool CleanupCookiesOnExit => true;
    }
}
