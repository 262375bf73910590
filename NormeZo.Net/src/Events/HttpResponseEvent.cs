/*
 * Carries a call's method, URI and response to OnResponse handlers. Its readonly fields are set
 * once in the constructor.
 */
using System;
using System.Net.Http;

namespace NormeZo.Net.Events
{
    public class HttpResponseEvent
    {
        public readonly HttpMethod Method;
        public readonly Uri Uri;
        public readonly IHttpResponse Response;

        public HttpResponseEvent(HttpMethod method, Uri uri, IHttpResponse response)
        {
            Method = method;
            Uri = uri;
            Response = response;
        }
    }
}
