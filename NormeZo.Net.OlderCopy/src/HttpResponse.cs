/*
 * Factory methods that build DefaultHttpResponse instances: Success wraps data with optional
 * headers, and Failure carries only a status code.
 */
using System.Net;
using System.Net.Http.Headers;
using NormeZo.Net.Impl;

namespace NormeZo.Net
{
    public static class HttpResponse
    {
        public static IHttpResponse<T> Success<T>(T data, HttpResponseHeaders headers = null) => new DefaultHttpResponse<T>(data, headers);

        public static IHttpResponse Success(object data, HttpResponseHeaders headers = null) => new DefaultHttpResponse(data, headers);

        /// <summary>
        /// Failure passes null as the data and null for the third constructor argument, so only the
        /// status and headers are kept.
        /// </summary>
        public static IHttpResponse<T> Failure<T>(HttpStatusCode status, HttpResponseHeaders headers = null) => new DefaultHttpResponse<T>(null, status, null, headers);

        public static IHttpResponse Failure(HttpStatusCode status, HttpResponseHeaders headers = null) => new DefaultHttpResponse(null, status, null, headers);
    }
}
