/*
 * NetworkException subclass offering the usual three constructors, each passing its arguments
 * straight to the base class.
 */
using System;

namespace NormeZo.Net.Exceptions
{
    public class NetworkTimeoutException : NetworkException
    {
        public NetworkTimeoutException()
            : base()
        {
        }

        public NetworkTimeoutException(String message)
            : base(message)
        {
        }

        public NetworkTimeoutException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
