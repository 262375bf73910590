/*
 * Thrown by AttestationsService's error callback when a request gets HTTP 403, wrapping the
 * original exception. It has four Exception constructors, and the protected one rebuilds it during
 * serialization.
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Services.Compensation.Exceptions
{
    [Serializable]
    public class AttestationsNotExistException : Exception
    {
        public AttestationsNotExistException()
        {
        }

        public AttestationsNotExistException(string message) : base(message)
        {
        }

        public AttestationsNotExistException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected AttestationsNotExistException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
