/*
 * Wraps the outcome of an HTTP call as either an error body or a data value, together with the
 * status code, reason phrase and headers. The error constructor derives IsSuccess from the status
 * code, while the data constructor sets it to true. EnsureSuccessStatusCode separately rechecks
 * the raw status and throws outside 2xx. The generic subclass hides Data with a typed copy while
 * the base still holds the same value boxed as object, so callers get T through IHttpResponse<T>
 * and object through the base. Header reads the first value of a named header from the stored
 * collection.
 */
using System.Linq;
using System.Net;
using System.Net.Http.Headers;
using NormeZo.LoggerFacade;
using NormeZo.Net.Contents;
using NormeZo.Net.Exceptions;

namespace NormeZo.Net.Impl
{
    public class DefaultHttpResponse : IHttpResponse
    {
        /// <summary>
        /// May be null when no headers were supplied; Header then returns null.
        /// </summary>
        private readonly HttpHeaders _headers;

        public bool IsSuccess { get; protected set; }
        public bool IsEmpty { get; protected set; }
        public object Data { get; protected set; }
        public string Error { get; protected set; }
        public HttpStatusCode StatusCode { get; protected set; }
        public string ReasonPhrase { get; protected set; }

        public DefaultHttpResponse(string error, HttpStatusCode statusCode, string reasonPhrase, HttpHeaders headers = null)
         {
             Error = error;
             IsEmpty = error == null;
             StatusCode = statusCode;
             ReasonPhrase = reasonPhrase;
             // Only 200–299 count as success: 204 gives true, while 302 or 404 gives false.
             IsSuccess = (int)statusCode >= 200 && (int)statusCode < 300;
             _headers = headers;
         }

         public DefaultHttpResponse(object data , HttpStatusCode statusCode, HttpHeaders headers = null)
         {
             Data = data;
             IsEmpty = data == null;
             StatusCode = statusCode;
             IsSuccess = true;
             ReasonPhrase = null;
             _headers = headers;
         }

         /// <summary>
         /// Looks at StatusCode, not IsSuccess. For 404 the message reads "Request Error
         /// code:NotFound, reason:" followed by the phrase, because the enum formats by name.
         /// </summary>
         public void EnsureSuccessStatusCode()
         {
             if ((int) StatusCode >= 200 && (int) StatusCode < 300)
             {
                 return;
             }

             // Throw an exception.
             throw new System.Net.Http.HttpRequestException( $"Request Error code:{StatusCode}, reason:{ReasonPhrase}");
         }
        public string Header(string key)
        {
            try
            {
                // GetValues throws InvalidOperationException when the header is absent, and the
                // catch turns that into null. When a header has several values, only the first is
                // returned.
                return _headers?.GetValues(key).FirstOrDefault();
            }
            catch
            {
                return null;
            }
            
        }

    }
     
    /// <summary>
    /// Http Easy <see langword="class"/>To build Http response <see cref="DefaultHttpResponse{T}"/>.
    /// </summary>
    public class DefaultHttpResponse<T> : DefaultHttpResponse, IHttpResponse<T>
    {
        /// <summary>
        /// Hides the base Data; the base constructor also stores the same value as object, so both
        /// views agree. The error constructor leaves it at default(T).
        /// </summary>
        public new T Data { get; private set; }

        public DefaultHttpResponse(string error, HttpStatusCode statusCode, string reasonPhrase, HttpHeaders headers = null) : base(error, statusCode, reasonPhrase, headers)
        {
        }

        public DefaultHttpResponse(T data, HttpStatusCode statusCode, HttpHeaders headers = null) : base(data, statusCode, headers)
        {
            Data = data;
            IsEmpty = data == null;
        }
    }
}
