/*
 * Registers deep-link handling with the links service: a host name is appended to the app's URL
 * scheme to form a URI, and matching links are routed to an async handler. Configure registers
 * only the "openurl" host, handled by the in-app URL link service.
 */
using System;
using NormeZo.CrossDevice.Links;

namespace prinevio.Sources.Services.Links
{
    public class LinksConfigurationService
    {
        private readonly ILinksService _linksService;
        private readonly OpenUrlInAppLinkService _openUrlInAppLinkService;
        readonly string UrlScheme = "com.example.jobseekerapp://";

        public LinksConfigurationService(ILinksService linksService,
                                         OpenUrlInAppLinkService openUrlInAppLinkService)
        {
            _linksService = linksService;
            _openUrlInAppLinkService = openUrlInAppLinkService;
        }

        public void Configure()
        {
            ConfigureHost("openurl", _openUrlInAppLinkService.OnOpenUrlInAppUriDetected);
        }

        private void ConfigureHost(string host, Func<Uri, System.Threading.Tasks.Task> action)
        {
            // The scheme string already ends in "://", so plain concatenation gives a full URI
            // such as the scheme followed directly by "openurl".
            _linksService.RegisterLink(new Uri(UrlScheme + host), uri => action(uri) );
        }

    }
}
