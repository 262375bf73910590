/*
 * Builds the app's HTTP stack in Autofac: one default IHttpService and four named variants. Each
 * is a singleton that pairs a client from HttpClientBuilder with a service from
 * HttpServiceBuilder. All five enable GZIP and logs, disable metrics and send the typeAuth header.
 * They differ in SSL pinning, the OAuth2 argument, timeout, connection closing and extra headers.
 * The connectivity service, the OnHttpError handler and one shared SslPinningCheckService are
 * registered alongside them. A plain Resolve<IHttpService> gives the default client, and the
 * others need ResolveNamed with one of the public name constants.
 */
using Autofac;
using SeldeTo.Core.Services.Http;
using prinevio.Sources.Constants;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Info.Extensions;
using NormeZo.Net;
using NormeZo.Net.ConnectionInfo;
using NormeZo.Net.OAuth2;
using NormeZo.Net.Ssl;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class NetModule : Module
    {
        /// <summary>
        /// These are the keys for ResolveNamed, and each must match the string given to its
        /// Named&lt;IHttpService&gt; call below. OAuth2Module uses BASIC_HTTP_SERVICE_NAME.
        /// </summary>
        public const string BRASABEX_HTTP_SERVICE_NAME = "BrasabexHttpService";
        public const string BASIC_HTTP_SERVICE_NAME = "BasicHttpService";
        public const string UNAUTHENTICATED_HTTP_SERVICE_NAME = "UnauthenticatedHttpService";
        public const string UPLOAD_FILES_AUTH_HTTP_SERVICE = "UploadFilesPostCodePatcherHttpService";

        /// <summary>
        /// Every client built in Load sends this header pair, including the Brasabex client.
        /// </summary>
        private const string HTTP_HEADER_TYPE_AUTH_KEY = "typeAuth";
        private const string HTTP_HEADER_TYPE_AUTH_VALUE = "/individu";

        private readonly string _applicationHeader;
        public bool EnableTagHttpErrors { get; set; } = true;

        public NetModule()
        {
            // This value is computed once, when the module is constructed, so the header carries
            // the market version read at that moment. It is the Brasabex application value and
            // that version joined by a space.
            _applicationHeader = $"{BrasabexConstants.HTTP_HEADER_APPLICATION_VALUE} {CrossDeviceService.AppInfo.GetMarketVersion()}";
        }

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<DeviceConnectivityInfoService>()
                .As<IConnectivityInfoService>()
                .SingleInstance();

            // The handler is the result of calling CancellableAskForever on a resolved
            // UserPopupHttpErrorsHandlers. SingleInstance keeps that first result for every later
            // OnHttpError request.
            builder.Register(c => c.Resolve<UserPopupHttpErrorsHandlers>().CancellableAskForever())
                .As<OnHttpError>()
                .SingleInstance();

            // The service is created when Load runs, not on first use, and every pinned client
            // below resolves this same object.
            builder.RegisterInstance(new SslPinningCheckService())
                .As<ISslPinningCheckService>()
                .SingleInstance();

            // This is the default, unnamed client, and it is the only one a plain
            // Resolve<IHttpService> returns. Its service is wired to IOAuth2SessionManager with
            // true as the second argument.
            builder.Register(c =>
            {
                var httpClient = new HttpClientBuilder()
                    .EnableGZIP()
                    .SslPinning(c.Resolve<ISslPinningCheckService>())
                    .Timeout(AppConstants.HTTP_REQUEST_TIMEOUT)
                    .Header(HTTP_HEADER_TYPE_AUTH_KEY, HTTP_HEADER_TYPE_AUTH_VALUE)
                    .Build();

                var httpService = new HttpServiceBuilder()
                    .HttpClient(httpClient)
                    .EnableLogs()
                    .EnableMetrics(false)
                    .OAuth2(c.Resolve<IOAuth2SessionManager>(), true)
                    .UserAgentProvider(c.Resolve<IUserAgentProvider>())
                    .Build();

                return httpService;
            })
            .As<IHttpService>()
            .SingleInstance();

            // This client is identical to the default one except that OAuth2 receives false. It
            // can only be reached through UNAUTHENTICATED_HTTP_SERVICE_NAME.
            builder.Register(c =>
            {
                var httpClient = new HttpClientBuilder()
                                .EnableGZIP()
                                .SslPinning(c.Resolve<ISslPinningCheckService>())
                                .Timeout(AppConstants.HTTP_REQUEST_TIMEOUT)
                                .Header(HTTP_HEADER_TYPE_AUTH_KEY, HTTP_HEADER_TYPE_AUTH_VALUE)
                                .Build();

                var httpService = new HttpServiceBuilder()
                    .HttpClient(httpClient)
                    .EnableLogs()
                    .EnableMetrics(false)
                    .OAuth2(c.Resolve<IOAuth2SessionManager>(), false)
                    .UserAgentProvider(c.Resolve<IUserAgentProvider>())
                    .Build();

                return httpService;
            })
            .Named<IHttpService>(UNAUTHENTICATED_HTTP_SERVICE_NAME)
            .SingleInstance();

            builder.Register(c =>
            {
                // This client uses UPLOAD_FILE_HTTP_REQUEST_TIMEOUT instead of
                // HTTP_REQUEST_TIMEOUT. Otherwise it matches the default client's settings,
                // including OAuth2 with true.
                var httpClient = new HttpClientBuilder()
                                .EnableGZIP()
                                .SslPinning(c.Resolve<ISslPinningCheckService>())
                                .Timeout(AppConstants.UPLOAD_FILE_HTTP_REQUEST_TIMEOUT)
                                .Header(HTTP_HEADER_TYPE_AUTH_KEY, HTTP_HEADER_TYPE_AUTH_VALUE)
                                .Build();

                var httpService = new HttpServiceBuilder()
                    .HttpClient(httpClient)
                    .EnableLogs()
                    .EnableMetrics(false)
                    .UserAgentProvider(c.Resolve<IUserAgentProvider>())
                    .OAuth2(c.Resolve<IOAuth2SessionManager>(), true)
                    .Build();

                return httpService;
            })
            .Named<IHttpService>(UPLOAD_FILES_AUTH_HTTP_SERVICE)
            .SingleInstance();

            // This client has no OAuth2 and sets CloseConnection. OAuth2Module's session manager
            // sends its requests through it. Because it never resolves IOAuth2SessionManager, it
            // avoids the circular dependency the default client would cause there.
            builder.Register(c =>
            {
                var httpClient = new HttpClientBuilder()
                                .EnableGZIP()
                                .SslPinning(c.Resolve<ISslPinningCheckService>())
                                .CloseConnection()
                                .Timeout(AppConstants.HTTP_REQUEST_TIMEOUT)
                                .Header(HTTP_HEADER_TYPE_AUTH_KEY, HTTP_HEADER_TYPE_AUTH_VALUE)
                                .Build();

                var httpService = new HttpServiceBuilder()
                    .HttpClient(httpClient)
                    .EnableLogs()
                    .EnableMetrics(false)
                    .UserAgentProvider(c.Resolve<IUserAgentProvider>())
                    .Build();

                return httpService;
            })
            .Named<IHttpService>(BASIC_HTTP_SERVICE_NAME)
            .SingleInstance();

            // Brasabex client: no SSL pinning and no OAuth2; it relies on fixed auth token,
            // environment, application and OS headers instead.
            builder.Register(c =>
            {
                // The headers are fixed when this singleton is first built. The OS name and
                // version is read from device info at that point and is not refreshed later.
                var httpClient = new HttpClientBuilder()
                                .EnableGZIP()
                                .Timeout(AppConstants.HTTP_REQUEST_TIMEOUT)
                                .Header(BrasabexConstants.HTTP_HEADER_AUTH_TOKEN_KEY, BrasabexConstants.HTTP_HEADER_AUTH_TOKEN_VALUE)
                                .Header(BrasabexConstants.HTTP_HEADER_ENVIRONMENT_KEY, BrasabexConstants.HTTP_HEADER_ENVIRONMENT_VALUE)
                                .Header(BrasabexConstants.HTTP_HEADER_APPLICATION_KEY, _applicationHeader)
                                .Header(BrasabexConstants.HTTP_HEADER_OS_KEY, CrossDeviceService.DeviceInfo.GetDeviceOSNameAndVersion(3))
                                .Header(HTTP_HEADER_TYPE_AUTH_KEY, HTTP_HEADER_TYPE_AUTH_VALUE)
                                .Build();

                var httpService = new HttpServiceBuilder()
                    .HttpClient(httpClient)
                    .EnableLogs()
                    .EnableMetrics(false)
                    .UserAgentProvider(c.Resolve<IUserAgentProvider>())
                    .Build();

                return httpService;
            })
            .Named<IHttpService>(BRASABEX_HTTP_SERVICE_NAME)
            .SingleInstance();
        }
    }
}
