/*
 * Public HTTP facade: each verb method builds an HttpRequest through HttpRequest.Builder and hands
 * it to DoRequest, which forwards it unchanged to the injected requestor. Error and response
 * subscriptions are passed on to the event dispatcher, and cancelling and disposing go to the
 * pending-request tracker. The service keeps no state of its own beyond these three references, so
 * all behaviour beyond building the request comes from them.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net.Contents;
using NormeZo.Net.Events;

namespace NormeZo.Net.Impl
{
	public class DefaultHttpService : IHttpService
	{
		private readonly IRequestor _requestor;
		private readonly IPendingCancellable _pendingCancellable;
		private readonly IHttpEventDispatcher _eventDispatcher;

		/// <summary>
		/// Internal, so only code in this assembly wires the requestor, canceller and dispatcher
		/// together.
		/// </summary>
		internal DefaultHttpService(IRequestor requestor, IPendingCancellable pendingCancellable, IHttpEventDispatcher eventDispatcher)
		{
			_requestor = requestor;
			_pendingCancellable = pendingCancellable;
			_eventDispatcher = eventDispatcher;
		}


		/// <summary>
		/// Every verb helper ends here; the token and both callbacks pass straight through, so
		/// parsing, exception translation and events are left to the requestor.
		/// </summary>
		public Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken = new CancellationToken(), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
		{
			return _requestor.DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
		}

		/// <summary>
		/// The handler is stored on the dispatcher, not on this service; unsubscribe with the same
		/// delegate instance to detach it.
		/// </summary>
		public event System.EventHandler<HttpErrorEvent> OnError
		{
			add { _eventDispatcher.OnError += value; }
			remove { _eventDispatcher.OnError -= value; }
		}

		public event System.EventHandler<HttpResponseEvent> OnResponse
		{
			add { _eventDispatcher.OnResponse += value; }
			remove { _eventDispatcher.OnResponse -= value; }
		}

		/// <summary>
		/// Cancels through the pending-request tracker; this service keeps no list of its own
		/// requests.
		/// </summary>
		public void CancelPending() { _pendingCancellable.CancelPending(); }

		/// <summary>
		/// Disposes only the pending-request tracker; the requestor and dispatcher are left
		/// untouched.
		/// </summary>
		public void Dispose()
		{
			_pendingCancellable.Dispose();
		}

		public Task<IHttpResponse<T>> Delete<T>(string url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = new CancellationToken(), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
		{
			var request = new HttpRequest.Builder().Method(HttpMethod.Delete).Url(url).Headers(headers).build();
			return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
		}

		public Task<IHttpResponse<T>> Get<T>(string url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = new CancellationToken(), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
		{
			var request = new HttpRequest.Builder().Method(HttpMethod.Get).Url(url).Headers(headers).build();
			return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
		}

		/// <summary>
		/// String body overload; the builder decides how the string becomes request content.
		/// </summary>
		public Task<IHttpResponse<T>> Post<T>(string url, string content = null, IDictionary<string, string> headers = null, CancellationToken cancellationToken = new CancellationToken(), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
		{
			var request = new HttpRequest.Builder().Method(HttpMethod.Post).Url(url).Content(content).Headers(headers).build();
			return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
		}


		/// <summary>
		/// Dictionary overload; the key/value pairs go to the builder's Content unchanged, and
		/// their encoding is left to the builder.
		/// </summary>
		public Task<IHttpResponse<T>> Post<T>(string url, IDictionary<string, string> content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = new CancellationToken(), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
		{
			var request = new HttpRequest.Builder().Method(HttpMethod.Post).Url(url).Content(content).Headers(headers).build();
			return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
		}

		public Task<IHttpResponse<T>> Post<T>(string url, HttpContent content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = new CancellationToken(), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
		{
			var request = new HttpRequest.Builder().Method(HttpMethod.Post).Url(url).Content(content).Headers(headers).build();
			return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
		}

		/// <summary>
		/// content.Content is read here, so a JsonContent is serialized at this point, and a null
		/// content throws NullReferenceException before any request is built.
		/// </summary>
		public Task<IHttpResponse<T>> Post<T>(string url, IHttpServiceContent content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = new CancellationToken(), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
		{
			var request = new HttpRequest.Builder().Method(HttpMethod.Post).Url(url).Content(content.Content).Headers(headers).build();
			return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
		}

		/// <summary>
		/// The response type is fixed to string rather than a caller-chosen T.
		/// </summary>
		public Task<IHttpResponse<string>> Head(string url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = new CancellationToken(), OnHttpError onHttpError = null, OnHttpSuccess<string> onHttpSuccess = null)
		{
			var request = new HttpRequest.Builder().Method(HttpMethod.Head).Url(url).Headers(headers).build();
			return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
		}

		/// <summary>
		/// PUT without a body: the builder gets no Content call.
		/// </summary>
		public Task<IHttpResponse<T>> Put<T>(string url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = new CancellationToken(), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
		{
			var request = new HttpRequest.Builder().Method(HttpMethod.Put).Url(url).Headers(headers).build();
			return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
		}

		public Task<IHttpResponse<T>> Put<T>(string url, IHttpServiceContent content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = new CancellationToken(), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
		{
			var request = new HttpRequest.Builder().Method(HttpMethod.Put).Url(url).Content(content.Content).Headers(headers).build();
			return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
		}

	}
}
