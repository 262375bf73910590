namespace SeldeTo.Connect.Components
{
    using System.Collections.Generic;

    using Xamarin.Forms;

    /// <summary>
    /// End of a web view navigation with, besides its result, the errors the platform reported for it.
    /// </summary>
    public class WebNavigatedWithFullErrorsEventArgs : WebNavigatedEventArgs
    {
        public WebNavigatedWithFullErrorsEventArgs(WebNavigationEvent navigationEvent, WebViewSource source, string url, WebNavigationResult result, IEnumerable<string> errors)
            : base(navigationEvent, source, url, result)
        {
            Errors = errors;
        }

        /// <summary>
        /// The error descriptions; empty when the platform gave none.
        /// </summary>
        public IEnumerable<string> Errors { get; private set; }
    }
}
