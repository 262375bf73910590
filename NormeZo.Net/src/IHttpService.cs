/*
 * Declares the HTTP client contract and the delegates it uses. Every verb method returns a
 * response typed by T and takes optional headers and a cancellation token. It also takes two
 * optional hooks: OnHttpError, which receives an exception and a try count and returns a bool, and
 * OnHttpSuccess, which turns the body string into T. Requests can be observed through the OnError
 * and OnResponse events.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NormeZo.Net.Exceptions;
using NormeZo.Net.Events;

namespace NormeZo.Net
{
    public interface IHttpService
    {
        event EventHandler<HttpErrorEvent> OnError;
        event EventHandler<HttpResponseEvent> OnResponse;

        void CancelPending();

        /// <summary>
        /// Takes a prebuilt HttpRequest, while the verb methods below take a URL string.
        /// </summary>
        Task<IHttpResponse<T>> DoRequest<T>(HttpRequest request, CancellationToken cancellationToken = default(CancellationToken), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null);
        Task<IHttpResponse<T>> Delete<T>(String url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default(CancellationToken), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null);
        Task<IHttpResponse<T>> Get<T>(String url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default(CancellationToken), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null);

        /// <summary>
        /// The Post overloads differ only in body form: a raw string (null by default), a
        /// dictionary of fields, an HttpContent, or an IHttpServiceContent such as JsonContent.
        /// </summary>
        Task<IHttpResponse<T>> Post<T>(String url, string content = null, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default(CancellationToken), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null);
        Task<IHttpResponse<T>> Post<T>(String url, IDictionary<string, string> content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default(CancellationToken), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null);
        Task<IHttpResponse<T>> Post<T>(String url, System.Net.Http.HttpContent content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default(CancellationToken), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null);
        Task<IHttpResponse<T>> Post<T>(String url, Contents.IHttpServiceContent content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default(CancellationToken), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null);
        /// <summary>
        /// Head's response type is fixed to string, and so is its success parser.
        /// </summary>
        Task<IHttpResponse<string>> Head(String url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default(CancellationToken), OnHttpError onHttpError = null, OnHttpSuccess<string> onHttpSuccess = null);
        /// <summary>
        /// This Put overload sends no body; the next one takes an IHttpServiceContent.
        /// </summary>
        Task<IHttpResponse<T>> Put<T>(String url, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default(CancellationToken), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null);
        Task<IHttpResponse<T>> Put<T>(String url, Contents.IHttpServiceContent content, IDictionary<string, string> headers = null, CancellationToken cancellationToken = default(CancellationToken), OnHttpError onHttpError = null, OnHttpSuccess<T> onHttpSuccess = null);
    }

    /// <summary>
    /// Asynchronous hook given the failure and an int try count, answering with a bool.
    /// </summary>
    public delegate Task<bool> OnHttpError(Exception ex, int tryCount);

    /// <summary>
    /// Parses the raw response body string into the caller's type asynchronously.
    /// </summary>
    public delegate Task<T> OnHttpSuccess<T>(string content);

    /// <summary>
    /// Takes a requestor and returns one, so it can wrap or replace it.
    /// </summary>
    public delegate IRequestor RequestorProviderDelegate(IRequestor requestor); 
    
    /// <summary>
    /// GetUserAgent supplies the User-Agent string value.
    /// </summary>
    public interface IUserAgentProvider
    {
        string GetUserAgent();
    }
}
