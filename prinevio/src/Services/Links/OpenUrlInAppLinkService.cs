/*
 * Handles a link URI whose query string carries a target address, an open-in-app flag and a screen
 * name. OnOpenUrlInAppUriDetected reads all three through the private getters, each of which
 * parses the query string again. When a usable target exists, it waits half a second and then, on
 * the main thread, records the screen name and opens the address in an in-app web view or through
 * the device.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.CrossDevice;
using NormeZo.LoggerFacade;
using NormeZo.Net.Extensions;
using Xamarin.Forms;

namespace prinevio.Sources.Services.Links
{
    public class OpenUrlInAppLinkService
    {
        const string UrlQueryParameterName = "url";
        const string OpenInAppQueryParameterName = "openinapp";
        const string ScreenNameQueryParameterName = "screenname";
        // The agency's web site (AppConstants.WEB_SITE_*), the only one its links open.
        const string WebSiteDomain = "employment-agency.example";
        private readonly Analytics.OpenUrlInApp.OpenUrlTracker _openUrlViaInApptracker ;
        static ILogger Logger = Log.ForContext<OpenUrlInAppLinkService>();

        public OpenUrlInAppLinkService(Analytics.OpenUrlInApp.OpenUrlTracker openUrlViaInApptracker)
        {
            _openUrlViaInApptracker = openUrlViaInApptracker;
        }

        public async Task OnOpenUrlInAppUriDetected(Uri uri)
        {
            string urlToOpen = GetUrlForOpenUrlInAppUri(uri);
            bool openInApp = GetOpenInappForOpenUrlInAppUri(uri);
            string screenName = GetScreenNameForOpenUrlInAppUri(uri);

            if (!string.IsNullOrWhiteSpace(urlToOpen))
            {
                // The returned task ends once the open work has been queued on the main thread, so
                // callers do not wait for the URL to open.
                await Task.Delay(500);
                Device.BeginInvokeOnMainThread(() =>
                {
                    // The screen name is tracked before the open attempt, even if opening then
                    // fails. This call is outside the try, so its exceptions are not caught below.
                    if (!string.IsNullOrWhiteSpace(screenName))
                        _openUrlViaInApptracker.UrlOpened(screenName);
                    try
                    {
                        if (openInApp)
                        {
                            CrossDeviceService.WebView.OpenUrlInApp(urlToOpen);
                        }
                        else
                        {
                            CrossDeviceService.Device.OpenUrl(urlToOpen);
                        }
                    }
                    catch(Exception ex)
                    {
                        // Only failures from the two open calls reach this log; they are not
                        // rethrown.
                        Logger.Error("OpenUrlInAppLinkService->OnOpenUrlInAppUriDetected : Cannont open url={0} message={1}, stacktrace={2}", urlToOpen, ex.Message, ex.StackTrace);
                    }
                });
            }
        }

        /// <summary>
        /// For url=https%3A%2F%2Fjobs.employment-agency.example%2Fx, the host ends with
        /// ".employment-agency.example", so the normalized AbsoluteUri is returned. A host such as
        /// "xemployment-agency.example" lacks the dot and gives null.
        /// </summary>
        private string GetUrlForOpenUrlInAppUri(Uri uri)
        {
            IDictionary<string, string> queryParameters = uri.ParseQueryString();
            queryParameters.TryGetValue(UrlQueryParameterName, out string encodedUrl);

            // Only an http(s) address on the agency's web site is opened; any other gives null.
            return encodedUrl != null
                && Uri.TryCreate(Uri.UnescapeDataString(encodedUrl), UriKind.Absolute, out Uri url)
                && (url.Scheme == Uri.UriSchemeHttps || url.Scheme == Uri.UriSchemeHttp)
                && (url.Host == WebSiteDomain || url.Host.EndsWith("." + WebSiteDomain, StringComparison.Ordinal))
                ? url.AbsoluteUri
                : null;
        }

        /// <summary>
        /// A missing or unparsable value such as "yes" leaves the result false, so the device
        /// opener is used. TryParse accepts "true" in any letter case.
        /// </summary>
        private bool GetOpenInappForOpenUrlInAppUri(Uri uri)
        {
            IDictionary<string, string> queryParameters = uri.ParseQueryString();
            queryParameters.TryGetValue(OpenInAppQueryParameterName, out string openInApp);
            bool.TryParse(openInApp, out bool result);
            return result;
        }

        /// <summary>
        /// An empty value stays empty and is skipped like a missing one by the whitespace check.
        /// </summary>
        private string GetScreenNameForOpenUrlInAppUri(Uri uri)
        {
            IDictionary<string, string> queryParameters = uri.ParseQueryString();
            queryParameters.TryGetValue(ScreenNameQueryParameterName, out string screenname);

            return screenname == null
                ? null
                : Uri.UnescapeDataString(screenname);
        }

    }
}
