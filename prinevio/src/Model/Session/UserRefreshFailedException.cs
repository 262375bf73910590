/*
 * Exception for a failed user refresh, with the standard message, inner-exception and
 * serialization constructors of a serializable exception.
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Model.Session
{
    [Serializable]
    public class UserRefreshFailedException : Exception
    {
        public UserRefreshFailedException(string message) : base(message)
        { }

        public UserRefreshFailedException(string message, Exception innerException) : base(message, innerException)
        { }

        /// <summary>
        /// Used when an instance is deserialized; it passes the stored data to the base class.
        /// </summary>
        protected UserRefreshFailedException(SerializationInfo info, StreamingContext context) : base(info, context)
        { }
    }
}
