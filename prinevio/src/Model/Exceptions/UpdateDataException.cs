/*
 * Plain Exception subclass with the four standard constructors, including the protected
 * serialization constructor that pairs with the Serializable attribute.
 */
using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Model.Exceptions
{
    [Serializable]
    public class UpdateDataException : Exception
    {
        public UpdateDataException() {}

        public UpdateDataException(string message) : base(message) {}

        public UpdateDataException(string message, Exception innerException) : base(message, innerException) {}

        protected UpdateDataException(SerializationInfo info, StreamingContext context) : base(info, context) {}
    }
}
