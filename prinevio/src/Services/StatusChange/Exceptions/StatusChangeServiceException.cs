/*
 * A second Exception subclass built the same way, so callers can catch it apart from other
 * exceptions.
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Services.StatusChange.Exceptions
{
    [Serializable]
    public class StatusChangeServiceException : Exception
    {
        public StatusChangeServiceException()
        {
        }

        public StatusChangeServiceException(string message) : base(message)
        {
        }

        /// <summary>
        /// The inner exception is stored by the base as InnerException, keeping the underlying
        /// cause attached.
        /// </summary>
        public StatusChangeServiceException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Needed with [Serializable] so the formatter can deserialize this type through the base
        /// constructor.
        /// </summary>
        protected StatusChangeServiceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
