namespace NormeZo.CrossDevice.WebView
{
    /// <summary>
    /// Opens a url in a browser tab shown over the app.
    /// </summary>
    public interface IWebViewService
    {
        /// <summary>
        /// Used when OpenUrlInApp gets no configuration.
        /// </summary>
        WebViewConfiguration DefaultConfiguration { get; set; }

        void OpenUrlInApp(string url, WebViewConfiguration configuration = null);
    }
}
