using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Exceptions
{
    /// <summary>
    /// Describes a WebService Exception
    /// </summary>
    [Serializable]
    public class WebServiceException : Exception
    {
        /// <summary>
        /// Return the statusCode associated with this exception
        /// </summary>
        public int StatusCode { get; private set; }

        /// <inheritdoc />
        public WebServiceException()
        {
            // 0 means no HTTP status is known.
            StatusCode = 0;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="statusCode">HttpStatusCode or 0</param>
        public WebServiceException(int statusCode)
        {
            StatusCode = statusCode;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="statusCode">HttpStatusCode or 0</param>
        /// <param name="message">Exception message</param>
        public WebServiceException(int statusCode, string message) : base(message)
        {
            // statusCode is stored as given and is not checked against the HTTP range.
            StatusCode = statusCode;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="statusCode">HttpStatusCode or 0</param>
        /// <param name="message">Exception message</param>
        /// <param name="innerException">Inner exception</param>
        public WebServiceException(int statusCode, string message, Exception innerException) : base(message, innerException)
        {
            StatusCode = statusCode;
        }

        /// <inheritdoc />
        protected WebServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
