/*
 * Reads success bodies as text for the caller's parser, and keeps failure bodies as text alongside
 * the status code and reason phrase.
 */
using System.Net.Http;
using System.Threading.Tasks;
using NormeZo.Net.Exceptions;

namespace NormeZo.Net.Impl.ResponseHandlers
{
	public class SimpleResponseHandler : IResponseHandler
	{
		public async Task<IHttpResponse<T>> HandleSuccess<T>(HttpResponseMessage response, OnHttpSuccess<T> parser = null)
		{
			// Any exception from reading the body or from the parser is rethrown as
			// HttpResponseParseException, with the original exception as the inner one.
			try
			{
				var text = await response.Content.ReadAsStringAsync();
				var result = await parser(text);
				return new DefaultHttpResponse<T>(result, response.Headers);
			}
			catch (System.Exception x)
			{
				throw new HttpResponseParseException("Can't parse response", x);
			}
		}

		public async Task<IHttpResponse<T>> HandleFailure<T>(HttpResponseMessage response)
		{
			var text = await response.Content.ReadAsStringAsync();
			return new DefaultHttpResponse<T>(text, response.StatusCode, response.ReasonPhrase, response.Headers);
		}
	}
}
