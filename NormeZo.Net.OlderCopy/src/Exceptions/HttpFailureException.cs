/*
 * Exception wrapping an unsuccessful response; its status code, error body and headers are read
 * through from the wrapped response.
 */
using System.Net.Http.Headers;

namespace NormeZo.Net.Exceptions
{
	public class HttpFailureException : NetworkException
	{
		private readonly IHttpResponse _result;


		public HttpFailureException(IHttpResponse result)
		{
			_result = result;
		}

		public System.Net.HttpStatusCode StatusCode
		{
			get { return _result.StatusCode; }
		}


		public string HttpData
		{
			get { return _result.Error; }
		}

		public string Header(string key)
		{
			return _result.Header(key);
		}
	}
}
