/*
 * Assembles an IHttpService from a stack of requestors, each given a numeric order. Setter methods
 * store options in fields. BuildRequestorsChain fills unset options with defaults, puts the
 * built-in, optional (metrics, OAuth2) and caller-added requestors into one list, sorts it by
 * order and links each entry to the one below it. The entry with the highest order receives a call
 * first, and the HttpClientRequestor at order 0 is the last link. Build wraps that chain in a
 * DefaultHttpService together with the shared cancellation and event requestors, and attaches
 * loggers according to the log mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using NormeZo.Net.ConnectionInfo;
using NormeZo.Net.OAuth2.Requestors;
using NodaTime;
using NormeZo.Net.Events;
using NormeZo.Net.Events.Handlers;
using NormeZo.Net.OAuth2;
using NormeZo.Net.OAuth2.Services;

namespace NormeZo.Net
{
    public class HttpServiceBuilder
    {
        /// <summary>
        /// Positions in the chain: a higher value sits further out and sees a request before lower
        /// ones do, so Retry (700) wraps the rest and Lowest (0) is the HttpClientRequestor's slot.
        /// </summary>
        public enum RequestorOrder
        {
            Lowest = 0,
            Metrics = 100,
            ExceptionTranslation = 200,
            CustomLevel = 300,
            OAuth2 = 301,
            Connectivity = 400,
            EventDispatching = 500,
            Cancellable = 600,
            Retry = 700,
            Highest = 9999999
        }

        /// <summary>
        /// Caller-added requestors with their checked order, merged into the chain on every
        /// BuildRequestorsChain call; the same instances get their NextRequestor reassigned on each
        /// build.
        /// </summary>
        private readonly List<KeyValuePair<IChainableRequestor, int>> _extraRequestors =
            new List<KeyValuePair<IChainableRequestor, int>>();

        private HttpLoggerMode _logMode;
        /// <summary>
        /// Only the OAuth2 overloads read this, at the moment they are called, so Clock must be
        /// called before them to take effect there.
        /// </summary>
        private IClock _clock = SystemClock.Instance;
        private bool _metricsEnabled;
        private Impl.IResponseHandler _responseHandler;
        private IConnectivityInfoService _connectivityInfoService;
        private HttpClient _httpClient;
        private Impl.Requestors.PendingCancellableRequestor _pendingCancellableRequestor;
        private Impl.Requestors.EventDispatcherRequestor _eventDispatcherRequestor;
        private IUserAgentProvider _userAgentProvider;
        private IOAuth2SessionManager _oauth2SessionManager;

        public HttpServiceBuilder()
        {
        }

        public HttpServiceBuilder LogMode(HttpLoggerMode value)
        {
            _logMode = value;
            return this;
        }

        public HttpServiceBuilder Clock(IClock clock)
        {
            _clock = clock;
            return this;
        }

        public HttpServiceBuilder EnableMetrics(bool value)
        {
            _metricsEnabled = value;
            return this;
        }

        public HttpServiceBuilder ResponseHandler(Impl.IResponseHandler responseHandler)
        {
            _responseHandler = responseHandler;
            return this;
        }

        public HttpServiceBuilder ConnectivityInfoService(IConnectivityInfoService connectivityInfoService)
        {
            _connectivityInfoService = connectivityInfoService;
            return this;
        }

        public HttpServiceBuilder OAuth2(IOAuth2SessionManager oauth2SessionManager)
        {
            _oauth2SessionManager = oauth2SessionManager;
            return this;
        }

        public HttpServiceBuilder OAuth2(OAuth2Config oauth2Config)
        {
            // Token requests go through a separate service that has no OAuth2 requestor; it takes
            // the clock and user agent provider as set at this call, so set those first.
            var httpService = new HttpServiceBuilder().Clock(_clock).UserAgentProvider(_userAgentProvider).Build();

            return OAuth2(oauth2Config, httpService, new NullSessionStorageService());
        }

        public HttpServiceBuilder OAuth2(
            OAuth2Config oauth2Config,
            IHttpService httpService,
            ISessionStorageService sessionStorageService)
        {
            return OAuth2(
                new OAuth2SessionManagerFactory(_clock)
                    .CreateSessionManager(oauth2Config, httpService, sessionStorageService)
            );
        }

        public HttpServiceBuilder UserAgentProvider(IUserAgentProvider userAgentProvider)
        {
            _userAgentProvider = userAgentProvider;
            return this;
        }

        public HttpServiceBuilder AddRequestor(IChainableRequestor requestor, int order)
        {
            // Order must be 1 to 9999999; zero and below are refused, so nothing ties with or
            // sorts below the HttpClientRequestor at order 0, which keeps it at the bottom of the
            // chain.
            if (order <= 0 || order > (int)RequestorOrder.Highest)
                throw new ArgumentOutOfRangeException("order", "you must specify a value between 1 and " + (int)RequestorOrder.Highest);

            if (requestor == null)
                throw new ArgumentNullException("requestor");

            _extraRequestors.Add(new KeyValuePair<IChainableRequestor, int>(requestor, order));

            return this;
        }

        public HttpServiceBuilder AddRequestor(
            IChainableRequestor requestor,
            RequestorOrder order = RequestorOrder.CustomLevel)
        {
            // Adds one so the requestor sits just above the named level: Retry gives 701, outside
            // the retry requestor; the default CustomLevel gives 301, the same value as OAuth2;
            // Highest gives 10000000 and is refused by the check above.
            return AddRequestor(requestor, (int) order + 1);
        }

        public HttpServiceBuilder HttpClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
            return this;
        }

        public virtual IChainableRequestor BuildRequestorsChain()
        {
            // Must run first: the default response handler, connectivity service, HttpClient and
            // the two shared requestors are created here, each only when still null, so repeated
            // builds reuse them.
            InitTypes();

            var requestorsChain = new List<KeyValuePair<IRequestor, int>>
            {
                new KeyValuePair<IRequestor, int>(
                    new Impl.Requestors.HttpClientRequestor(_httpClient, _responseHandler, _userAgentProvider), 
                    (int)RequestorOrder.Lowest),
                new KeyValuePair<IRequestor, int>(
                    new Impl.Requestors.ExceptionTranslationRequestor(), 
                    (int)RequestorOrder.ExceptionTranslation),
                new KeyValuePair<IRequestor, int>(
                    new Impl.Requestors.ConnectivityAwareRequestor(_connectivityInfoService), 
                    (int)RequestorOrder.Connectivity),
                new KeyValuePair<IRequestor, int>(
                    _eventDispatcherRequestor, 
                    (int)RequestorOrder.EventDispatching),
                new KeyValuePair<IRequestor, int>(
                    _pendingCancellableRequestor, 
                    (int)RequestorOrder.Cancellable),
                new KeyValuePair<IRequestor, int>(
                    new Impl.Requestors.RetryableRequestor(), 
                    (int)RequestorOrder.Retry),
            };

            if (_metricsEnabled)
                requestorsChain.Add(
                    new KeyValuePair<IRequestor, int>(
                        new Impl.Requestors.MetricsRequestor(), 
                        (int)RequestorOrder.Metrics));

            if (_oauth2SessionManager != null)
            {
                var oauth2Requestor = new OAuth2Requestor(_oauth2SessionManager);
                requestorsChain.Add(
                    new KeyValuePair<IRequestor, int>(oauth2Requestor, (int)RequestorOrder.OAuth2));
            }

            foreach (var requestor in _extraRequestors)
                requestorsChain.Add(new KeyValuePair<IRequestor, int>(requestor.Key, requestor.Value));

            // Ascending by order; List.Sort is not stable, so entries with equal order have no
            // fixed relative position.
            requestorsChain.Sort((a, b) => a.Value.CompareTo(b.Value));

            // Each entry delegates to the one just below it; index 0, the HttpClientRequestor,
            // gets no next requestor.
            for (var i = 1; i < requestorsChain.Count; i++)
            {
                var current = requestorsChain[i].Key as IChainableRequestor;
                current.NextRequestor = requestorsChain[i - 1].Key;
            }

            // The highest-order entry is the chain's entry point, the RetryableRequestor at 700
            // unless a caller added one higher.
            var first = requestorsChain.Last().Key as IChainableRequestor;
            return first;
        }

        public virtual IHttpService Build()
        {
            var requestorsChain = BuildRequestorsChain();

            // The cancellable and event dispatcher instances linked into the chain are the same
            // ones handed to the service, which is why InitTypes keeps them in fields.
            IHttpService httpService = new Impl.DefaultHttpService(requestorsChain, 
                _pendingCancellableRequestor, _eventDispatcherRequestor);

            switch (_logMode)
            {
                case HttpLoggerMode.FULL:
                    httpService.OnError += LoggerHttpEventHandler.LogHttpError;
                    httpService.OnResponse += LoggerHttpEventHandler.LogHttpResponse;
                    break;

                case HttpLoggerMode.WITHOUT_SENSITIVE_INFO:
                    httpService.OnError += LoggerHttpWithoutSensitiveInfoEventHandler.LogHttpError;
                    httpService.OnResponse += LoggerHttpWithoutSensitiveInfoEventHandler.LogHttpResponse;
                    break;

                case HttpLoggerMode.NONE:
                    break;

                // Reached only for values outside the three named modes.
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return httpService;
        }

        private void InitTypes()
        {
            if (_responseHandler == null)
                _responseHandler = new Impl.ResponseHandlers.JsonResponseHandler();

            if (_connectivityInfoService == null)
                _connectivityInfoService = new DeviceConnectivityInfoService();

            if (_httpClient == null)
                _httpClient = new HttpClientBuilder().Build();

            if (_pendingCancellableRequestor == null)
                _pendingCancellableRequestor = new Impl.Requestors.PendingCancellableRequestor();

            if (_eventDispatcherRequestor == null)
                _eventDispatcherRequestor = new Impl.Requestors.EventDispatcherRequestor();
        }
    }
}
