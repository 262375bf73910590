/*
 * Assembles an IHttpService from a chain of requestors ordered by integer level. Build calls
 * BuildRequestorsChain, which first fills unset dependencies with defaults and then creates the
 * built-in requestors. It adds the optional logging, metrics and OAuth2 requestors plus any added
 * through AddRequestor, sorts them all by level and links each one to the one below it. The
 * pending-cancellation and event-dispatching requestors are shared: the same instances sit in the
 * chain and are handed to DefaultHttpService.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NormeZo.Net.Impl;
using NormeZo.Net.Impl.Requestors;
using NormeZo.Net.Impl.ResponseHandlers;
using NormeZo.Net.Events.Handlers;
using NormeZo.Net.Ssl;
using NormeZo.Net.ConnectionInfo;
using NormeZo.Net.OAuth2;
using NormeZo.Net.OAuth2.Requestors;
using NodaTime;
using System.Net.Http;

namespace NormeZo.Net
{
    public class HttpServiceBuilder
    {
        /// <summary>
        /// Levels for the built-in requestors: a higher value sits nearer the head of the chain.
        /// Only HttpClientRequestor uses Lowest, which puts it at the tail.
        /// </summary>
        public enum RequestorOrder
        {
            Lowest = 0,
            Metrics = 100,
            RequestLogging = 101,
            ExceptionTranslation = 200,
            CustomLevel = 300,
            OAuth2 = 301,
            OAuth2Authentication = 302,
            Connectivity = 400,
            EventDispatching = 500,
            Cancellable = 600,
            Retry = 700,
            Highest = 9999999,
        }

        /// <summary>
        /// Custom requestors paired with their level, kept in insertion order until
        /// BuildRequestorsChain merges them with the built-in ones and sorts them.
        /// </summary>
        private readonly List<KeyValuePair<IChainableRequestor, int>> _extraRequestors = new List<KeyValuePair<IChainableRequestor, int>>();

        private bool _logsEnabled;
        private bool _metricsEnabled;
        private bool _waitNetworkAvailableWithMinimumDelay;
        private IResponseHandler _responseHandler;
        private IConnectivityInfoService _connectivityInfoService;
        private System.Net.Http.HttpClient _httpClient;
        private PendingCancellableRequestor _pendingCancellableRequestor;
        private EventDispatcherRequestor _eventDispatcherRequestor;
        private IUserAgentProvider _userAgentProvider;
        private IOAuth2SessionManager _oauth2SessionManager;
        private bool _requiresAuthentication;

        private IClock _clock = SystemClock.Instance;

        public HttpServiceBuilder EnableWaitNetworkAvailableWithMinimumDelay(bool value)
        {
            // Passed to ConnectivityAwareRequestor when the chain is built.
            _waitNetworkAvailableWithMinimumDelay = value;
            return this;
        }

        public HttpServiceBuilder EnableLogs(bool value = true)
        {
            _logsEnabled = value;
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

        public HttpServiceBuilder ResponseHandler(IResponseHandler responseHandler)
        {
            _responseHandler = responseHandler;
            return this;
        }

        public HttpServiceBuilder ConnectivityInfoService(IConnectivityInfoService connectivityInfoService)
        {
            _connectivityInfoService = connectivityInfoService;
            return this;
        }

        public HttpServiceBuilder OAuth2(IOAuth2SessionManager oauth2SessionManager, bool requireAuthentication = false)
        {
            _oauth2SessionManager = oauth2SessionManager;
            _requiresAuthentication = requireAuthentication;
            return this;
        }

        public HttpServiceBuilder UserAgentProvider(IUserAgentProvider userAgentProvider)
        {
            this._userAgentProvider = userAgentProvider;
            return this;
        }

        public HttpServiceBuilder AddRequestor(IChainableRequestor requestor, int order)
        {
            // Level 0 is refused so that nothing can share the tail position with
            // HttpClientRequestor; accepted levels run from 1 to 9999999.
            if(order <= 0 || order > (int)RequestorOrder.Highest)
            {
                throw new ArgumentOutOfRangeException("order", "you must specify a value between 1 and " + (int)RequestorOrder.Highest);
            }

            if(requestor == null)
            {
                throw new ArgumentNullException("requestor");
            }

            _extraRequestors.Add(new KeyValuePair<IChainableRequestor, int>(requestor, order));
            return this;
        }

        public HttpServiceBuilder AddRequestor(IChainableRequestor requestor, RequestorOrder order = RequestorOrder.CustomLevel)
        {
            // One is added so the custom requestor sits just above the named level; for example,
            // CustomLevel 300 becomes 301.
            return AddRequestor(requestor, (int)order + 1);
        }

        public HttpServiceBuilder HttpClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
            return this;
        }

        public virtual IChainableRequestor BuildRequestorsChain()
        {
            // This must run first, because the built-in requestors below are constructed from
            // these fields, which may still be null until the defaults are filled in.
            InitTypes();

            var requestors = new List<KeyValuePair<IRequestor, int>>()
            {
                new KeyValuePair<IRequestor, int>(new HttpClientRequestor(_httpClient, _responseHandler, _userAgentProvider), (int)RequestorOrder.Lowest),
                new KeyValuePair<IRequestor, int>(new ExceptionTranslationRequestor(), (int)RequestorOrder.ExceptionTranslation),
                new KeyValuePair<IRequestor, int>(new ConnectivityAwareRequestor(_connectivityInfoService, _waitNetworkAvailableWithMinimumDelay), (int)RequestorOrder.Connectivity),
                new KeyValuePair<IRequestor, int>(_eventDispatcherRequestor, (int)RequestorOrder.EventDispatching),
                new KeyValuePair<IRequestor, int>(_pendingCancellableRequestor, (int)RequestorOrder.Cancellable),
                new KeyValuePair<IRequestor, int>(new RetryableRequestor(), (int)RequestorOrder.Retry)
            };

            if(_logsEnabled)
            {
                // The logger receives the same HttpClient that HttpClientRequestor sends requests
                // through.
                requestors.Add(new KeyValuePair<IRequestor, int>(new RequestLoggerRequestor(_httpClient), (int)RequestorOrder.RequestLogging));
            }
            if(_metricsEnabled)
            {
                requestors.Add(new KeyValuePair<IRequestor, int>(new MetricsRequestor(), (int)RequestorOrder.Metrics));
            }

            if(_oauth2SessionManager != null)
            {
                // Only one OAuth2 requestor is added: requireAuthentication picks
                // AuthenticationAwareOAuth2Requestor at level 302, and otherwise OAuth2Requestor
                // is added at level 301.
                if(!_requiresAuthentication)
                {
                    var oauth2Requestor = new OAuth2Requestor(_oauth2SessionManager);
                    requestors.Add(new KeyValuePair<IRequestor, int>(oauth2Requestor, (int)RequestorOrder.OAuth2));
                }
                else 
                {
                    var oauth2Requestor = new AuthenticationAwareOAuth2Requestor(_oauth2SessionManager, _logsEnabled);
                    requestors.Add(new KeyValuePair<IRequestor, int>(oauth2Requestor, (int)RequestorOrder.OAuth2Authentication));
                }
            }

            foreach(var extra in _extraRequestors)
            {
                requestors.Add(new KeyValuePair<IRequestor, int>(extra.Key, extra.Value));
            }

            // List.Sort is not stable, so requestors with equal levels have no guaranteed order
            // relative to each other.
            requestors.Sort(delegate (KeyValuePair<IRequestor, int> a, KeyValuePair<IRequestor, int> b)
            {
                return a.Value.CompareTo(b.Value);
            });

            // Starting at index 1, each requestor's NextRequestor becomes the one with the next
            // lower level. Index 0, which is HttpClientRequestor at level 0, is never cast and
            // gets no successor. For example, with logs, metrics and OAuth2 all off, Retry at 700
            // points to 600, which points to 500, then 400, then 200, and finally 0.
            for(int i = 1; i < requestors.Count; i++)
            {
                var chainable = requestors[i].Key as IChainableRequestor;
                chainable.NextRequestor = requestors[i-1].Key;
            }

            // We return the last requestor in the chain (which is the most important one)
            return requestors.Last().Key as IChainableRequestor;
        }

        public virtual IHttpService Build()
        {
            var requestorsChain = BuildRequestorsChain();

            var httpService = new DefaultHttpService(requestorsChain, _pendingCancellableRequestor, _eventDispatcherRequestor);

            if(_logsEnabled)
            {
                // Log handlers are attached only when EnableLogs was set, matching the
                // RequestLoggerRequestor added to the chain.
                httpService.OnError += LoggerHttpEventHandler.LogHttpError;
                httpService.OnResponse += LoggerHttpEventHandler.LogHttpResponse;
            }

            return httpService;
        }

        private void InitTypes()
        {
            // This runs on every BuildRequestorsChain call but only fills fields that are still
            // null. Values given through the builder methods therefore always win, and defaults
            // created here are reused by later builds.
            if(_responseHandler == null)
            {
                _responseHandler = new JsonResponseHandler();
            }

            if(_connectivityInfoService == null)
            {
                _connectivityInfoService = new DeviceConnectivityInfoService();
            }

            if(_httpClient == null)
            {
                // The default client has no SSL pinning and no compression; its certificate
                // callback accepts a certificate only when there are no SSL policy errors.
                _httpClient = new HttpClientBuilder().Build();
            }

            if(_pendingCancellableRequestor == null)
            {
                _pendingCancellableRequestor = new PendingCancellableRequestor();
            }

            if(_eventDispatcherRequestor == null)
            {
                _eventDispatcherRequestor = new EventDispatcherRequestor();
            }
        }
    }

}
