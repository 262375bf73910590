/*
 * Overwrites the value of a header the request already has and returns the same request, so calls
 * can be chained; a missing key or a null header map leaves the request unchanged.
 */
using NormeZo.Net;

namespace prinevio.Sources.Services.Net
{
    public static class HttpRequestExtensions
    {
        public static HttpRequest ReplaceHeader(this HttpRequest request, string key, string newValue)
        {
            if (request.Headers != null) 
            {
                if (request.Headers.ContainsKey(key))
                {
                    request.Headers[key] = newValue;
                }
            };
            return request;
        }
    }
}
