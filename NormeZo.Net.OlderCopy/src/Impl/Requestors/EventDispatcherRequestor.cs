/*
 * Chain link that reports each request's outcome to subscribers: OnResponse after the next
 * requestor returns, and OnError when it throws, after which the exception is rethrown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net.Events;

namespace NormeZo.Net.Impl.Requestors
{
	public class EventDispatcherRequestor : AbstractChainableRequestor, IHttpEventDispatcher
	{
		internal EventDispatcherRequestor()
		{
		}

		public EventDispatcherRequestor(IRequestor requestor) : base(requestor)
		{
		}

		public event System.EventHandler<HttpErrorEvent> OnError;
		public event System.EventHandler<HttpResponseEvent> OnResponse;

		public override async Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken, OnHttpError onHttpError, OnHttpSuccess<T> parser)
		{
			IHttpResponse<T> response;
			try
			{
				response = await NextRequestor.DoRequest(request, cancellationToken, onHttpError, parser);
				// An exception thrown by an OnResponse handler is caught below and reported to
				// OnError as if the request had failed.
				if (OnResponse != null)
				{
					OnResponse(this, new HttpResponseEvent(request.Method, request.Uri, response));
				}

				return response;
			}
			catch (Exception ex)
			{
				if (OnError != null)
				{
					OnError(this, new HttpErrorEvent(request.Method, request.Uri, ex));
				}
				// A bare throw keeps the original exception and its stack trace for the caller.
				throw;
			}
		}
	}
}
