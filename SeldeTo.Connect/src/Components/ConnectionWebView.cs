namespace SeldeTo.Connect.Components
{
    using System;
    using System.Linq;

    using Xamarin.Forms;

    /// <summary>
    /// Web view of the connection page: it reports every end of navigation with its errors and lets
    /// the page inject scripts and style sheets in the loaded page.
    /// </summary>
    public class ConnectionWebView : WebView
    {
        /// <summary>
        /// Raised at the end of each navigation, after Navigated.
        /// </summary>
        public event EventHandler<WebNavigatedWithFullErrorsEventArgs> NavigatedWithFullErrors;

        public ConnectionWebView()
        {
            // A platform that knows the errors sends its own arguments; otherwise the navigation is
            // reported with no error description.
            Navigated += (sender, e) => NavigatedWithFullErrors?.Invoke(this, e as WebNavigatedWithFullErrorsEventArgs
                ?? new WebNavigatedWithFullErrorsEventArgs(e.NavigationEvent, e.Source, e.Url, e.Result, Enumerable.Empty<string>()));
        }

        /// <summary>
        /// Runs the script in the page currently loaded.
        /// </summary>
        public void InjectJSScript(string jsScript)
        {
            Eval(jsScript);
        }

        /// <summary>
        /// Adds the style sheet file to the page currently loaded.
        /// </summary>
        public void InjectCSSFile(string cssFilename)
        {
            InjectJSScript("var link = document.createElement('link'); link.rel = 'stylesheet'; link.href = '"
                + cssFilename.Replace("\\", "\\\\").Replace("'", "\\'") + "'; document.head.appendChild(link);");
        }
    }
}
