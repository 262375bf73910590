/*
 * Immutable record of a failed HTTP call: its method, target URI and the exception that caused it.
 */
using System;
using System.Net.Http;

namespace NormeZo.Net.Events
{
    public class HttpErrorEvent
    {
        public HttpErrorEvent(HttpMethod method, Uri uri, Exception ex)
        {
            Method = method;
            Uri = uri;
            Cause = ex;
        }

        public HttpMethod Method { get; }

        public Uri Uri { get; }

        public Exception Cause { get; }
    }
}
