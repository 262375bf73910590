/*
 * Response value with two shapes: one built from error text and a status code, and one holding
 * data with status 200. Setters are protected, so only subclasses change values after
 * construction. The generic subclass adds a typed Data that hides the object Data of the base
 * class.
 */
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;

namespace NormeZo.Net.Impl
{
	public class DefaultHttpResponse : IHttpResponse
	{

		public DefaultHttpResponse(string error, HttpStatusCode statusCode, string reasonPhrase, HttpResponseHeaders headers = null)
		{
			Error = error;
			IsEmpty = error == null;
			StatusCode = statusCode;
			ReasonPhrase = reasonPhrase;
			// Success means a 2xx code, so 204 counts as success and 304 does not.
			IsSuccess = (int)statusCode >= 200 && (int)statusCode < 300;
			_headers = headers;
		}

		public DefaultHttpResponse(object data, HttpResponseHeaders headers = null)
		{
			Data = data;
			IsEmpty = data == null;
			StatusCode = HttpStatusCode.OK;
			IsSuccess = true;
			ReasonPhrase = null;
			_headers = headers;
		}

		public bool IsSuccess { get; protected set; }

		public bool IsEmpty { get; protected set; }
		public object Data { get; protected set; }
		public string Error { get; protected set; }
		public HttpStatusCode StatusCode { get; protected set; }
		public string ReasonPhrase { get; protected set; }

		public void EnsureSuccessStatusCode()
		{
			if ((int)StatusCode < 200 || (int)StatusCode >= 300)
			{
				throw new HttpRequestException(string.Format("Request Error code:{0}, reason:{1}", StatusCode, ReasonPhrase));
			}
		}


		/// <summary>
		/// Returns the first value of the header, or null when no headers were given, the header is
		/// absent or GetValues throws.
		/// </summary>
		public string Header(string key)
		{
			try
			{
				return _headers == null ? null : _headers.GetValues(key).FirstOrDefault();
			}
			catch {
				return null;
			}
		}

		private readonly HttpResponseHeaders _headers;
	}

	public class DefaultHttpResponse<T> : DefaultHttpResponse, IHttpResponse<T>
	{
		public DefaultHttpResponse(string error, HttpStatusCode statusCode, string reasonPhrase, HttpResponseHeaders headers = null) : base(error, statusCode, reasonPhrase, headers)
		{
		}

		public DefaultHttpResponse(T data, HttpResponseHeaders headers = null) : base(data, headers)
		{
			// The base constructor already stored data as object; this sets the typed Data that
			// IHttpResponse<T> callers read.
			Data = data;
			IsEmpty = data == null;
		}


		public new T Data { get; private set; }
	}
}
