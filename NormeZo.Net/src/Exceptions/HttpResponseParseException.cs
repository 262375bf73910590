/*
 * NetworkException subclass with the standard constructor set: none, a message, or a message with
 * an inner exception.
 */
using System;

namespace NormeZo.Net.Exceptions
{
    public class HttpResponseParseException : NetworkException
    {
        public HttpResponseParseException()
        {
        }

        public HttpResponseParseException(string message) : base(message)
        {
        }

        public HttpResponseParseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
