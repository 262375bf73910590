/*
 * Merges a response's own headers and, when it has content, its content headers into one
 * DefaultHttpHeaders collection.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using NormeZo.Net.Impl.Headers;

namespace NormeZo.Net.Extensions
{
    public static class HttpResponseMessageExtensions
    {
        public static HttpHeaders AllHeaders(this HttpResponseMessage response)
        {
            return new DefaultHttpHeaders(response.Headers, response.Content?.Headers);
        }
    }
}
