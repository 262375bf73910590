/*
 * Turns HTTP responses into typed results. On success, a parser supplied by the caller gets the
 * body text. Otherwise Parse returns the raw bytes or string when T asks for one, or picks a
 * parser registered by media type. On failure, the result holds the body text, status code and
 * reason phrase.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Serilog;
using NormeZo.Net.Exceptions;
using System;
using Newtonsoft.Json;

namespace NormeZo.Net.Impl.ResponseHandlers
{
	public class ContentTypeAwareResponseHandler : IResponseHandler
	{
		private IDictionary<string, OnHttpSuccess<object>> _handlers = new Dictionary<string, OnHttpSuccess<object>>();

		public ContentTypeAwareResponseHandler()
		{
		}

		public void Register(string contentType, OnHttpSuccess<object> handler)
		{
			// Dictionary.Add throws when a content type is already registered. Keys use the
			// default ordinal comparer, so "Application/JSON" does not match a handler registered
			// as "application/json".
			_handlers.Add(contentType, handler);
		}

		public async Task<IHttpResponse<T>> HandleSuccess<T>(HttpResponseMessage response, OnHttpSuccess<T> parser = default(OnHttpSuccess<T>))
		{
			if (parser != null)
			{
                var raw = await response.Content.ReadAsStringAsync();
				var parsed = await parser(raw);
				return new DefaultHttpResponse<T>(parsed, response.Headers);
			}
			else 
			{
				T parsed = await Parse<T>(response);
				return new DefaultHttpResponse<T>(parsed, response.Headers);
			}
		}

		public async Task<IHttpResponse<T>> HandleFailure<T>(HttpResponseMessage response)
		{
            string raw = await response.Content.ReadAsStringAsync();
			// The failure body is kept as a string whatever T is.
			return new DefaultHttpResponse<T>(raw, response.StatusCode, response.ReasonPhrase, response.Headers);
		}
        
		private async Task<T> Parse<T>(HttpResponseMessage response)
		{
			if (typeof(T) == typeof(byte[]))
			{
				// Returns the body bytes as they are, with no text decoding.
				return (T)(object)await response.Content.ReadAsByteArrayAsync();
			}

			string raw = await response.Content.ReadAsStringAsync();
            if (typeof(T) == typeof(string)) {
                return (T)(object)raw;
            }

            // Only the media type is matched; charset parameters are ignored. A missing
            // Content-Type header is an unsupported media type.
            var mediaType = response.Content.Headers.ContentType?.MediaType;
			OnHttpSuccess<object> parser;
			if (mediaType == null || !_handlers.TryGetValue(mediaType, out parser))
			{
				throw new HttpResponseParseException("Unsupported Media Type :" + mediaType);
			}

			T parsedResponse = default(T);
			try
			{
				// The cast sits inside the try, so a handler that returns the wrong type also
				// becomes an HttpResponseParseException.
				parsedResponse = (T)await parser(raw);
			}
			catch (Exception ex)
			{
				throw new HttpResponseParseException("Can't parse response", ex);
			}

			return parsedResponse;
		}
	}
}
