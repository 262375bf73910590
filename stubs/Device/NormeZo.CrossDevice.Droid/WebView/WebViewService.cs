// Stand-in phone class for NormeZo.CrossDevice.Droid's Android WebViewService (WebView/WebViewService.android.cs): the same
// class, name and namespace. Android opens a Custom Tab over the app; the stand-in phone's browser
// tab is an ExternalApps line with the url and the tab's configuration.
using StandIns;

namespace NormeZo.CrossDevice.WebView
{
    public class WebViewService : IWebViewService
    {
        public WebViewConfiguration DefaultConfiguration { get; set; } = new WebViewConfiguration();

        public void OpenUrlInApp(string url, WebViewConfiguration configuration = null)
        {
            configuration = configuration ?? DefaultConfiguration;
            ExternalApps.Start("browser tab", $"{url} (share={configuration.ShowShareMenuItem}, title={configuration.DisplayTitle})");
        }
    }
}
