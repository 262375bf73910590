/*
 * Turns HttpResponseMessages into DefaultHttpResponse objects. On success, a supplied parser
 * receives the body as a string. Without a parser, the body is read by type: byte[] as raw bytes,
 * string as text, and any other T deserialised from JSON with Json.NET. On failure, the body text,
 * status and reason phrase are wrapped into the response instead of throwing.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using NormeZo.Net.Extensions;

namespace NormeZo.Net.Impl.ResponseHandlers
{
    public class JsonResponseHandler : IResponseHandler
    {
        public async Task<IHttpResponse<T>> HandleSuccess<T>(HttpResponseMessage response, OnHttpSuccess<T> parser = null)
        {
            if (parser != null)
            {
                string responseBody = await response.Content.ReadAsStringAsync();
                T obj = await parser(responseBody);
                // Both success paths attach the status code and the merged response and content
                // headers.
                return new DefaultHttpResponse<T>(obj, response.StatusCode, response.AllHeaders());
            }

            T result = await Parse<T>(response);
            return new DefaultHttpResponse<T>(result, response.StatusCode, response.AllHeaders());
        }

        public async Task<IHttpResponse<T>> HandleFailure<T>(HttpResponseMessage response)
        {
            string reason = await response.Content.ReadAsStringAsync();
            // The body text becomes the failure reason, so error responses carry the server's
            // message.
            return new DefaultHttpResponse<T>(reason, response.StatusCode, response.ReasonPhrase, response.AllHeaders());
        }

        private async Task<T> Parse<T>(HttpResponseMessage response)
        {
            T typedBody;
            // Casting through object lets the generic method return a value whose type was just
            // checked at run time.
            if (typeof(T) == typeof(byte[]))
            {
                byte[] bytesBody = await response.Content.ReadAsByteArrayAsync();
                typedBody = (T)(object)bytesBody;
            }
            else
            {
                // Non-binary bodies are read as a string first, then either returned as is or
                // deserialised.
                string stringBody = await response.Content.ReadAsStringAsync();
                if (typeof(T) == typeof(string))
                {
                    typedBody = (T)(object)stringBody;
                }
                else
                {
                    // Task.Run moves the CPU-bound deserialisation onto a thread-pool thread
                    // instead of the caller's context.
                    typedBody = await Task.Run(() => JsonConvert.DeserializeObject<T>(stringBody));
                }
            }

            return typedBody;
        }
    }
}
