using System;

namespace NormeZo.Net.Exceptions
{
    /// <summary>
    /// Base of the network failures the requestor chain raises, so callers can catch them as one.
    /// </summary>
    public class NetworkException : Exception
    {
        public NetworkException()
            : base()
        {
        }

        public NetworkException(String message)
            : base(message)
        {
        }

        public NetworkException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
