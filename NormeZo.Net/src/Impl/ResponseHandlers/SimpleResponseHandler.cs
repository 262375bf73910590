/*
 * Response handler that depends entirely on the caller's parser. On success, the body string goes
 * to the parser, and any error while reading or parsing is wrapped in HttpResponseParseException.
 * On failure, the body becomes the reason, as in JsonResponseHandler.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using NormeZo.Net.Exceptions;
using NormeZo.Net.Extensions;

namespace NormeZo.Net.Impl.ResponseHandlers
{
    public class SimpleResponseHandler : IResponseHandler
    {
        public async Task<IHttpResponse<T>> HandleSuccess<T>(HttpResponseMessage response, OnHttpSuccess<T> parser = null)
        {
            try
            {
                string dataStr = await response.Content.ReadAsStringAsync();
                // A null parser makes this call throw, which also ends in
                // HttpResponseParseException.
                T obj = await parser(dataStr);
                return new DefaultHttpResponse<T>(obj, response.StatusCode, response.AllHeaders());
            }
            catch (Exception e)
            {
                throw new HttpResponseParseException("Can't parse response", e);
            }
        }

        public async Task<IHttpResponse<T>> HandleFailure<T>(HttpResponseMessage response)
        {
            // Failures are returned as a response rather than thrown, so a caller decides how to
            // treat the status.
            string reason = await response.Content.ReadAsStringAsync();
            return new DefaultHttpResponse<T>(reason, response.StatusCode, response.ReasonPhrase, response.AllHeaders());
        }
    }
}
