/*
 * Tells the OAuth2 web view to inject no stylesheet: the filename is empty and injection is
 * disabled.
 */
using SeldeTo.Connect.OAuth2.Configuration;
using NormeZo.Logging;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Login.Valteren
{
    public class OAuth2WebConnectionViewConfiguration : IOAuth2WebConnectionViewConfiguration
    {
        public string CssFilename => string.Empty;

        public bool ShouldInjectCss() => false;
    }
}
