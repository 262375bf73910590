/*
 * Factory methods for IHttpResponse values, in generic and untyped forms: Success wraps the data,
 * the status code and optional headers, while Failure keeps the status and headers and passes null
 * in place of data.
 */
using System.Net;
using System.Net.Http.Headers;
using NormeZo.Net.Impl;

namespace NormeZo.Net
{
	public static class HttpResponse
	{
		public static IHttpResponse<T> Success<T>(T data, HttpStatusCode status, HttpHeaders headers = null) =>
			new DefaultHttpResponse<T>(data, status, headers);

		public static IHttpResponse Success(object data, HttpStatusCode status, HttpHeaders headers = null) =>
			new DefaultHttpResponse(data, status, headers);

		public static IHttpResponse<T> Failure<T>(HttpStatusCode status, HttpHeaders headers = null) =>
			new DefaultHttpResponse<T>(null, status, null, headers);

		public static IHttpResponse Failure(HttpStatusCode status, HttpHeaders headers = null) =>
			new DefaultHttpResponse(null, status, null, headers);
	}
}
