/*
 * Turns an HttpResponseMessage into an IHttpResponse<T>. On success it uses the caller's parser
 * when one is given, and otherwise reads the body according to T. On failure it keeps the body
 * text together with the status code and reason phrase.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace NormeZo.Net.Impl.ResponseHandlers
{
	public class JsonResponseHandler : IResponseHandler
	{
		public async Task<IHttpResponse<T>> HandleSuccess<T>(HttpResponseMessage response, OnHttpSuccess<T> parser = null)
		{
			if(parser!=null)
			{
				var text = await response.Content.ReadAsStringAsync();
				var result = await parser(text);
				return new DefaultHttpResponse<T>(result, response.Headers);
			}
			else
			{
				var result = await Parse<T>(response);
				return new DefaultHttpResponse<T>(result, response.Headers);
			}

		}

		public async Task<IHttpResponse<T>> HandleFailure<T>(HttpResponseMessage response)
		{
			var text = await response.Content.ReadAsStringAsync();
			return new DefaultHttpResponse<T>(text, response.StatusCode, response.ReasonPhrase, response.Headers);
		}

		private async Task<T> Parse<T>(HttpResponseMessage response)
		{
			// byte[] bodies are read raw, without decoding them as text. The cast goes through
			// object because T is generic.
			if(typeof(T)==typeof(byte[]))
			{
				return (T)(object)await response.Content.ReadAsByteArrayAsync();
			}

			var text = await response.Content.ReadAsStringAsync();
			if (typeof(T) == typeof(string))
			{
				return (T)(object)text;
			}

			// Any other T is deserialized from JSON with Newtonsoft, and this runs on the thread
			// pool.
			return await Task.Run(() => JsonConvert.DeserializeObject<T>(text));
		}
	}
}
