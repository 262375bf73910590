/*
 * Wraps a plain IRequestor, or a delegate that creates one, so it can take a place in a chain.
 */
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Net.Impl.Requestors
{
    public class ChainableRequestorAdapter : AbstractChainableRequestor
    {
        private readonly RequestorProviderDelegate _provider;
        private IRequestor _requestor;

        public ChainableRequestorAdapter(IRequestor requestor)
        {
            _requestor = requestor;
        }

        public ChainableRequestorAdapter(RequestorProviderDelegate provider)
        {
            _provider = provider;
        }

        public override Task<IHttpResponse<T>> DoRequest<T>(
            HttpRequest request, 
            CancellationToken cancellationToken, 
            OnHttpError onHttpError, 
            OnHttpSuccess<T> parser)
        {
            // The provider runs once, on the first request, with NextRequestor as linked at that
            // moment, and its result is kept in _requestor for later calls.
            if (_requestor == null && _provider != null)
                _requestor = _provider(NextRequestor);

            return _requestor.DoRequest(request, cancellationToken, onHttpError, parser);
        }
    }
}
