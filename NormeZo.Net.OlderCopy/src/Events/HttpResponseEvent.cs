/*
 * Event payload pairing the request method and URI with the response the requestor chain returned,
 * for OnResponse handlers.
 */
using System;

namespace NormeZo.Net.Events
{
	public class HttpResponseEvent
	{
		public readonly System.Net.Http.HttpMethod Method;
		public readonly Uri Uri;
		public readonly IHttpResponse Response;

		public HttpResponseEvent(System.Net.Http.HttpMethod method, Uri uri, IHttpResponse response)
		{
			Method = method;
			Uri = uri;
			Response = response;
		}
	}
}
