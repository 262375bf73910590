using System.Net;

namespace NormeZo.Net.Exceptions
{
    /// <summary>
    /// Wraps a failed response. The exception message is the response's reason phrase, and the
    /// status, error body and headers are read live from that response.
    /// </summary>
    public class HttpFailureException : NetworkException
    {
        private readonly IHttpResponse _result;

        public HttpFailureException(IHttpResponse result) : base(result.ReasonPhrase)
        {
            _result = result;
        }

        /// <summary>
        /// Gets the HTTP status code.
        /// </summary>
        /// <value>The status code.</value>
        public HttpStatusCode StatusCode => _result.StatusCode;

        /// <summary>
        /// Gets the http error content
        /// </summary>
        /// <value>The http error data</value>
        public string HttpData => _result.Error;

        public string Header(string key)
        {
            return _result.Header(key);
        }
    }
}
