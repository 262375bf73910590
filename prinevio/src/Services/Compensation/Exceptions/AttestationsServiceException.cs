/*
 * Thrown by AttestationsService's error callback for HTTP 500, 503 or 422, wrapping the original
 * HttpFailureException. The protected constructor supports deserialization of this [Serializable]
 * type.
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Services.Compensation.Exceptions
{
    [Serializable]
    public class AttestationsServiceException : Exception
    {
        public AttestationsServiceException()
        {
        }

        public AttestationsServiceException(string message) : base(message)
        {
        }

        public AttestationsServiceException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected AttestationsServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
