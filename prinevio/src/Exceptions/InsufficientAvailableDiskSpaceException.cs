using System;
using System.Runtime.Serialization;

namespace prinevio.Sources.Exceptions
{
    /// <summary>
    /// Describes a InsufficientAvailableDiskSpaceException
    /// </summary>
    [Serializable]
    public class InsufficientAvailableDiskSpaceException : Exception
    {
        /// <inheritdoc />
        public InsufficientAvailableDiskSpaceException() {}

        /// <inheritdoc />
        public InsufficientAvailableDiskSpaceException(string message) : base(message) {}

        /// <inheritdoc />
        protected InsufficientAvailableDiskSpaceException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
