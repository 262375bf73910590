/*
 * Event payload pairing the request method and URI with the exception that made the request fail.
 */
using System;

namespace NormeZo.Net.Events
{
	public class HttpErrorEvent
	{
		public System.Net.Http.HttpMethod Method;
		public readonly Uri Uri;
		public readonly Exception Cause;

		public HttpErrorEvent(System.Net.Http.HttpMethod method, Uri uri, Exception ex)
		{
			Method = method;
			Uri = uri;
			Cause = ex;
		}
	}
}
