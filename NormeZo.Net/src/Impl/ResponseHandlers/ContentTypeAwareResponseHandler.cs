/*
 * Turns an HttpResponseMessage into a typed response. On success, a caller-supplied parser takes
 * priority. Otherwise byte arrays and strings are read directly, and any other type is parsed by a
 * handler registered for the reply's media type. On failure, the body text becomes the error
 * alongside the status, reason phrase and headers. A type is parseable only once its media type is
 * registered.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;
using NormeZo.Net.Exceptions;
using NormeZo.Net.Extensions;

namespace NormeZo.Net.Impl.ResponseHandlers
{
    public class ContentTypeAwareResponseHandler : IResponseHandler
    {
        /// <summary>
        /// Keyed by exact media type using the default, case-sensitive string comparer.
        /// </summary>
        private readonly IDictionary<string, OnHttpSuccess<object>> _handlers = new Dictionary<string, OnHttpSuccess<object>>();

        public void Register(string contentType, OnHttpSuccess<object> handler)
        {
            // Dictionary.Add throws ArgumentException when the same content type is registered
            // twice.
            _handlers.Add(contentType, handler);
        }

        

        public async Task<IHttpResponse<T>> HandleSuccess<T>(HttpResponseMessage response, OnHttpSuccess<T> parser =null)
        {
            // A parser bypasses the registry and the byte[]/string shortcuts, and always receives
            // the body as text.
            if (parser != null)
            {
                var stringResponseContent = await response.Content.ReadAsStringAsync();
                var parsed = await parser(stringResponseContent);
                return new DefaultHttpResponse<T>(parsed, response.StatusCode, response.AllHeaders());
            }
           
            var data = await Parse<T>(response);
            return new DefaultHttpResponse<T>(data, response.StatusCode, response.AllHeaders());
        }

        public async Task<IHttpResponse<T>> HandleFailure<T>(HttpResponseMessage response)
        {
            var errorContent = await response.Content.ReadAsStringAsync();
            return new DefaultHttpResponse<T>(errorContent, response.StatusCode, response.ReasonPhrase, response.AllHeaders());
        }

        private async Task<T> Parse<T>(HttpResponseMessage response)
        {
            // Checked first so that binary bodies are never decoded as text.
            if (typeof(T) == typeof(byte[]))
            {
                var bytes = await response.Content.ReadAsByteArrayAsync();
                return (T)((object)bytes);
            }
            var content = await response.Content.ReadAsStringAsync();

            if (typeof(T) == typeof(string))
            {
                return (T)((object)content);
            }

            // A reply with no Content-Type header is an unsupported media type. The match is exact,
            // so "application/json; charset" must register as its bare media type.
            var mimeType = response.Content.Headers.ContentType?.MediaType;

            if (mimeType == null || !_handlers.TryGetValue(mimeType, out var handle))
            {
                throw new HttpResponseParseException("Unsupported Media Type :" + mimeType);
            }

            // The cast sits inside the try, so a handler that returns something other than a T
            // surfaces as HttpResponseParseException, with the InvalidCastException as its inner
            // exception.
            try
            {
                var dto = await handle(content);
                return (T)dto;
            }
            catch (Exception e)
            {
                throw new HttpResponseParseException("Can't parse response", e);
            }
        }
    }
}
