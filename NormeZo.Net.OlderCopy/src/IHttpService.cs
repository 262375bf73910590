using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Net.Contents;
using NormeZo.Net.Events;

namespace NormeZo.Net
{
    /// <summary>
    /// Delegate OnHttpError
    /// </summary>
    /// <param name="ex">Client error exception</param>
    /// <param name="tryCount">Try count number</param>
    /// <returns>true if should retry</returns>
    public delegate Task<bool> OnHttpError(Exception ex, int tryCount);

    /// <summary>
    /// Parse success content and transforms into desired object
    /// </summary>
    /// <param name="content">response content</param>
    /// <returns>Task of desired object</returns>
    public delegate Task<T> OnHttpSuccess<T>(string content);

    /// <summary>
    /// Interface of the Http Service
    /// </summary>
    public interface IHttpService
    {
        /// <summary>
        /// Event of a request success
        /// </summary>
        event EventHandler<HttpResponseEvent> OnResponse;

        /// <summary>
        /// Event of a request has an error
        /// </summary>
        event EventHandler<HttpErrorEvent> OnError;

        /// <summary>
        /// Cancel all pending request
        /// </summary>
        void CancelPending();

        /// <summary>
        /// Executes the request.
        /// </summary>
        /// <param name="request">Request entity</param>
        /// <param name="cancellationToken">Requests cancellation token</param>
        /// <param name="onHttpError">Delegate <see cref="OnHttpError"/></param>
        /// <param name="onHttpSuccess">Delegate <see cref="OnHttpSuccess{T}"/></param>
	    Task<IHttpResponse<T>> DoRequest<T>(
            HttpRequest request, 
            CancellationToken cancellationToken = default(CancellationToken),
            OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null);
	    
        /// <summary>
        /// Http POST Request
        /// </summary>
        /// <param name="url">URL to post</param>
        /// <param name="content">string Content</param>
        /// <param name="headers">extra headers</param>
        /// <param name="cancellationToken">token to cancel request</param>
        /// <param name="onHttpError">OnHttpError delegate</param>
        /// <param name="onHttpSuccess">OnHttpSuccess delegate</param>
        /// <returns>Task of response</returns>
        Task<IHttpResponse<T>> Post<T>(
            string url,
            string content = null,
            IDictionary<string, string> headers = null,
            CancellationToken cancellationToken = default(CancellationToken),
            OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null);

        /// <summary>
        /// Http POST Request
        /// </summary>
        /// <param name="url">URL to post</param>
        /// <param name="content">string Content</param>
        /// <param name="headers">extra headers</param>
        /// <param name="cancellationToken">token to cancel request</param>
        /// <param name="onHttpError">OnHttpError delegate</param>
        /// <param name="onHttpSuccess">OnHttpSuccess delegate</param>
        /// <returns>Task of response</returns>
        Task<IHttpResponse<T>> Post<T>(
            string url,
            IDictionary<string, string> content,
            IDictionary<string, string> headers = null,
            CancellationToken cancellationToken = default(CancellationToken),
            OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null);

        /// <summary>
        /// Http POST Request specifying <see cref="HttpContent"/>
        /// </summary>
        Task<IHttpResponse<T>> Post<T>(
            string url,
            HttpContent content,
            IDictionary<string, string> headers = null,
            CancellationToken cancellationToken = default(CancellationToken),
            OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null);

        /// <summary>
        /// Http POST Request specifying <see cref="IHttpServiceContent"/>
        /// </summary>
        Task<IHttpResponse<T>> Post<T>(
            string url,
            IHttpServiceContent content,
            IDictionary<string, string> headers = null,
            CancellationToken cancellationToken = default(CancellationToken),
            OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null);
        
        /// <summary>
        /// HTTP HEAD Request
        /// </summary>
        Task<IHttpResponse<string>> Head(
            string url,
            IDictionary<string, string> headers = null,
            CancellationToken cancellationToken = default(CancellationToken),
            OnHttpError onHttpError = null,
            OnHttpSuccess<string> onHttpSuccess = null);

        /// <summary>
        /// HTTP Get Request
        /// </summary>
        Task<IHttpResponse<T>> Get<T>(
            string url,
            IDictionary<string, string> headers = null,
            CancellationToken cancellationToken = default(CancellationToken),
            OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null);

        /// <summary>
        /// HTTP Put Request
        /// </summary>
        Task<IHttpResponse<T>> Put<T>(
            string url,
            IDictionary<string, string> headers = null,
            CancellationToken cancellationToken = default(CancellationToken),
            OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null);

        /// <summary>
        /// HTTP Put Request
        /// </summary>
        Task<IHttpResponse<T>> Put<T>(
            string url,
            IHttpServiceContent content,
            IDictionary<string, string> headers = null,
            CancellationToken cancellationToken = default(CancellationToken),
            OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null);

        /// <summary>
        /// HTTP Delete request
        /// </summary>
        Task<IHttpResponse<T>> Delete<T>(
            string url,
            IDictionary<string, string> headers = null,
            CancellationToken cancellationToken = default(CancellationToken),
            OnHttpError onHttpError = null,
            OnHttpSuccess<T> onHttpSuccess = null);
    }
}
