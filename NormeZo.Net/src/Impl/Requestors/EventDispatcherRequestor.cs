/*
 * Reports each request that passes down the chain. It raises OnResponse with the returned response
 * or OnError with the exception, then passes the response back or rethrows the same exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net.Events;

namespace NormeZo.Net.Impl.Requestors
{
    public class EventDispatcherRequestor : AbstractChainableRequestor, IHttpEventDispatcher
    {
        public event EventHandler<HttpErrorEvent> OnError;

        public event EventHandler<HttpResponseEvent> OnResponse;

        internal EventDispatcherRequestor()
        {
        }

        public EventDispatcherRequestor(IRequestor requestor)
            : base(requestor)
        {
        }
		
        public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> onHttpSuccess)
        {
            try
            {
                IHttpResponse<T> response = await NextRequestor.DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);

                // Raised only after NextRequestor returns. If a subscriber throws here, the catch
                // below raises OnError with that exception and rethrows it, so the caller never
                // receives the response.
                OnResponse?.Invoke(this, new HttpResponseEvent(request.Method, request.Uri, response));
                return response;
            }
            catch (Exception e)
            {
                OnError?.Invoke(this, new HttpErrorEvent(request.Method, request.Uri, e));
                // A bare throw keeps the original exception and its stack trace.
                throw;
            }
        }
    }
}
