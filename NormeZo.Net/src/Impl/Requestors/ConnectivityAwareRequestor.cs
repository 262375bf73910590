/*
 * Checks connectivity before each request and throws NoNetworkAvailableException when the service
 * reports no connection; otherwise it forwards the request to NextRequestor unchanged. When the
 * wait flag is set, a failed first check is followed by one pause of BEFORE_RETRY_DELAY
 * milliseconds and a single re-check.
 */
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net.ConnectionInfo;
using NormeZo.Net.Exceptions;

namespace NormeZo.Net.Impl.Requestors
{
    public class ConnectivityAwareRequestor : AbstractChainableRequestor
    {
        /// <summary>
        /// Pause in milliseconds between the first connectivity check and the only repeat check.
        /// </summary>
        private const int BEFORE_RETRY_DELAY = 1000;

        private readonly IConnectivityInfoService _connectivityInfoService;
        private bool _waitNetworkAvailableWithMinimumDelay;

        /// <summary>
        /// The internal constructor leaves NextRequestor unset, so it must be assigned before
        /// DoRequest runs.
        /// </summary>
        internal ConnectivityAwareRequestor(IConnectivityInfoService connectivityInfoService, bool waitNetworkAvailableWithMinimumDelay)
        {
            _connectivityInfoService = connectivityInfoService;
            _waitNetworkAvailableWithMinimumDelay = waitNetworkAvailableWithMinimumDelay;
        }

        public ConnectivityAwareRequestor(IConnectivityInfoService connectivityInfoService, bool waitNetworkAvailableWithMinimumDelay, IRequestor requestor)
            : base(requestor)
        {
            _connectivityInfoService = connectivityInfoService;
            _waitNetworkAvailableWithMinimumDelay = waitNetworkAvailableWithMinimumDelay;
        }

        public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> onHttpSuccess)
        {
            bool connected = _connectivityInfoService.IsConnected();
            // Without the flag, a single check decides; with it, there is exactly one more check,
            // never a loop.
            if (_waitNetworkAvailableWithMinimumDelay && !connected)
            {
                await Task.Delay(BEFORE_RETRY_DELAY);
                connected = _connectivityInfoService.IsConnected();
            }

            if (!connected)
            {
                // Thrown before any request is sent, so nothing further down the chain runs.
                throw new NoNetworkAvailableException();
            }

            return await NextRequestor.DoRequest<T>(request, cancellationToken, onHttpError, onHttpSuccess);
        }
    }
}
