/*
 * An exception type derived directly from Exception, with constructors that pass an optional
 * message and inner exception straight to the base class and add no state of their own.
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Services.StatusChange.Exceptions
{
    [Serializable]
    public class StatusChangeNotPossibleException : Exception
    {
        public StatusChangeNotPossibleException()
        {
        }

        public StatusChangeNotPossibleException(string message) : base(message)
        {
        }

        public StatusChangeNotPossibleException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Serialization constructor: lets the runtime rebuild the exception from
        /// SerializationInfo, and the base restores its message and inner exception.
        /// </summary>
        protected StatusChangeNotPossibleException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
