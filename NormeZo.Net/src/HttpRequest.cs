/*
 * Describes an outgoing request as an absolute URI, a method, content and a header map, filled in
 * through the nested Builder. The build method guarantees that Headers is never null, so callers
 * such as SetAuthorizationHeader can index it directly.
 */
using System.Collections.Generic;
using System.Net.Http;
using System;

namespace NormeZo.Net
{
    public class HttpRequest
    {
        public Uri Uri { get; private set; }

        public HttpMethod Method { get; private set; }

        public HttpContent Content { get; private set; }

        public IDictionary<string, string> Headers { get; private set; }

        public class Builder
        {
            /// <summary>
            /// The builder writes into this one instance, and build returns it without copying, so
            /// builder calls made after build still change the request that was already handed out.
            /// </summary>
            private readonly HttpRequest request = new HttpRequest();

            public HttpRequest.Builder Method(HttpMethod method)
            {
                request.Method = method;
                return this;
            }

            public HttpRequest.Builder Url(string url)
            {
                // new Uri(string) needs an absolute URI and throws UriFormatException on a
                // relative or malformed string.
                request.Uri = new Uri(url);
                return this;
            }

            public HttpRequest.Builder Url(Uri uri)
            {
                request.Uri = uri;
                return this;
            }

            public HttpRequest.Builder Headers(IDictionary<string, string> headers)
            {
                request.Headers = headers ?? new Dictionary<string, string>();
                return this;
            }

            public HttpRequest.Builder Content(string content)
            {
                // StringContent sends the text as UTF-8 plain text; use the HttpContent overload
                // for any other media type.
                request.Content = new StringContent(content);
                return this;
            }

            public HttpRequest.Builder Content(IDictionary<string, string> content)
            {
                request.Content = new FormUrlEncodedContent(content);
                return this;
            }

            public HttpRequest.Builder Content(HttpContent content)
            {
                request.Content = content;
                return this;
            }

            public HttpRequest build()
            {
                if (request.Headers == null)
                {
                    request.Headers = new Dictionary<string, string>();
                }
                return request;
            }
        }
    }
}
