/*
 * Lets a plain IRequestor, or a provider delegate that builds one, sit in a chain. With a
 * provider, the wrapped requestor is created on the first DoRequest from the NextRequestor set at
 * that moment, then reused for every later call.
 */
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Net.Impl.Requestors
{
    public class ChainableRequestorAdapter : AbstractChainableRequestor
    {
        private IRequestor _requestor;
        private readonly RequestorProviderDelegate _provider;
        public ChainableRequestorAdapter(IRequestor requestor)
        {
            _requestor = requestor;
        }

        public ChainableRequestorAdapter(RequestorProviderDelegate provider)
        {
            _provider = provider;
        }

        public override Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> onHttpSuccess)
        {
            if (_requestor == null && _provider != null)
            {
                // Built once: changing NextRequestor after the first call does not affect the
                // requestor already created.
                _requestor = _provider(NextRequestor);
            }
            return _requestor.DoRequest<T>(request, cancellationToken, onHttpError, onHttpSuccess);
        }
    }
}
