/*
 * Acts as the public HTTP facade over a single requestor. Every verb helper assembles an
 * HttpRequest with the builder and funnels it through DoRequest into that requestor, so
 * authentication, retries and parsing all happen in whatever requestor chain was supplied. Event
 * subscriptions are forwarded straight to the event dispatcher, and cancellation and disposal go
 * to the pending-cancellable object. The three collaborators are fixed at construction, and the
 * constructor is internal, so instances are created inside the assembly. The Requestor property
 * exposes the head of the chain, which HttpServiceInspector walks.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net.Contents;
using NormeZo.Net.Events;

namespace NormeZo.Net.Impl
{
    public class DefaultHttpService : IRequestorBasedHttpService
    {
        /// <summary>
        /// Head of the requestor chain; every request made through this service ends in its
        /// DoRequest.
        /// </summary>
        private readonly IRequestor _requestor;

        /// <summary>
        /// Receives the CancelPending and Dispose calls; the service keeps no cancellation
        /// bookkeeping of its own.
        /// </summary>
        private readonly IPendingCancellable _pendingCancellable;

        private readonly IHttpEventDispatcher _eventDispatcher;
        public IRequestor Requestor => _requestor;

        internal DefaultHttpService(IRequestor requestor, IPendingCancellable pendingCancellable, IHttpEventDispatcher eventDispatcher)
        {
            _requestor = requestor;
            _pendingCancellable = pendingCancellable;
            _eventDispatcher = eventDispatcher;
        }
        
        /// <summary>
        /// Single exit point for all the verb helpers below. The token and both callbacks pass
        /// through unchanged, so error, retry and parse behaviour belong to the requestor.
        /// </summary>
        public Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken = default, OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
        {
            return _requestor.DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
        }

        /// <summary>
        /// Handlers are stored on the dispatcher, not on this service, so removing one needs the
        /// same delegate instance that was added.
        /// </summary>
        public event EventHandler<HttpErrorEvent> OnError
        {
            add => _eventDispatcher.OnError += value;
            remove => _eventDispatcher.OnError -= value;
        }


        public event EventHandler<HttpResponseEvent> OnResponse
        {
            add => _eventDispatcher.OnResponse += value;
            remove => _eventDispatcher.OnResponse -= value;
        }

        /// <summary>
        /// Pure forwarding; which requests count as pending is decided by the pending-cancellable
        /// object.
        /// </summary>
        public void CancelPending()
        {
            _pendingCancellable.CancelPending();
        }

        /// <summary>
        /// Disposes only the pending-cancellable; the requestor and the dispatcher are left
        /// untouched.
        /// </summary>
        public void Dispose()
        {
            _pendingCancellable.Dispose();
        }

        /// <summary>
        /// Builds a DELETE with no body; the headers dictionary, null or not, is handed to the
        /// builder unchanged.
        /// </summary>
        public Task<IHttpResponse<T>> Delete<T>(string url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default, OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null)
        {
            var request = new HttpRequest.Builder()
                .Method(HttpMethod.Delete)
                .Url(url)
                .Headers(headers)
                .build();
            return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);

        }

        public Task<IHttpResponse<T>> Get<T>(string url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default, OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null)
        {
            var request = new HttpRequest.Builder()
                .Method(HttpMethod.Get)
                .Url(url)
                .Headers(headers)
                .build();
            return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);

        }

        /// <summary>
        /// String-body overload; content defaults to null and is handed to the builder as given.
        /// </summary>
        public Task<IHttpResponse<T>> Post<T>(string url, string content = null, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default, OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null)
        {
            var request = new HttpRequest.Builder()
                .Method(HttpMethod.Post)
                .Url(url)
                .Content(content)
                .Headers(headers)
                .build();
            return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
        }

        /// <summary>
        /// Key/value overload; the builder's dictionary Content overload decides how the pairs are
        /// encoded.
        /// </summary>
        public Task<IHttpResponse<T>> Post<T>(string url, IDictionary<string, string> content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default, OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null)
        {
            var request = new HttpRequest.Builder()
                .Method(HttpMethod.Post)
                .Url(url)
                .Content(content)
                .Headers(headers)
                .build();
            return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
        }

        public Task<IHttpResponse<T>> Post<T>(string url, HttpContent content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default,
            OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
        {
            var request = new HttpRequest.Builder()
                .Method(HttpMethod.Post)
                .Url(url)
                .Content(content)
                .Headers(headers)
                .build();
            return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
        }

        /// <summary>
        /// Reads content.Content before building, so a null content argument throws
        /// NullReferenceException here rather than inside the requestor.
        /// </summary>
        public Task<IHttpResponse<T>> Post<T>(string url, IHttpServiceContent content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default,
            OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null)
        {
            var request = new HttpRequest.Builder()
                .Method(HttpMethod.Post)
                .Url(url)
                .Content(content.Content)
                .Headers(headers)
                .build();
            return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
        }

        /// <summary>
        /// The result type is fixed to string because a HEAD reply carries no body under HTTP.
        /// </summary>
        public Task<IHttpResponse<string>> Head(string url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default, OnHttpError onHttpError = null,
            OnHttpSuccess<string> onHttpSuccess = null)
        {
            var request = new HttpRequest.Builder()
                .Method(HttpMethod.Head)
                .Url(url)
                .Headers(headers)
                .build();
            return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
        }

        /// <summary>
        /// PUT without a body, unlike the overload below, which unwraps an IHttpServiceContent.
        /// </summary>
        public Task<IHttpResponse<T>> Put<T>(string url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default, OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null)
        {
            var request = new HttpRequest.Builder()
                .Method(HttpMethod.Put)
                .Url(url)
                .Headers(headers)
                .build();
            return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
        }

        /// <summary>
        /// As with Post, content.Content is read here, so content must not be null.
        /// </summary>
        public Task<IHttpResponse<T>> Put<T>(string url, IHttpServiceContent content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default, OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null)
        {
            var request = new HttpRequest.Builder()
                .Method(HttpMethod.Put)
                .Url(url)
                .Content(content.Content)
                .Headers(headers)
                .build();
            return DoRequest(request, cancellationToken, onHttpError, onHttpSuccess);
        }
    }
}
