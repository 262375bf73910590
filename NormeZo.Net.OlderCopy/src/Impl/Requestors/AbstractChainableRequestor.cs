/*
 * Base for requestors that forward to another IRequestor: it holds the NextRequestor link, set at
 * construction or later by the chain builder, and leaves DoRequest to subclasses.
 */
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Net.Impl.Requestors
{
    public abstract class AbstractChainableRequestor : IChainableRequestor
    {
        protected AbstractChainableRequestor()
        {
        }

        protected AbstractChainableRequestor(IRequestor next)
        {
            NextRequestor = next;
        }

        #region Implementation of IChainableRequestor

        public IRequestor NextRequestor { get; set; }

        #endregion

        public abstract Task<IHttpResponse<T>> DoRequest<T>(
            HttpRequest request, 
            CancellationToken cancellationToken, 
            OnHttpError onHttpError, 
            OnHttpSuccess<T> parser);
    }
}
