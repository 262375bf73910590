/*
 * Exception that carries a message, optionally with an inner cause; both OAuth2 requestors catch
 * it, either to cancel or to resend.
 */
using System;

namespace NormeZo.Net.OAuth2.Exceptions
{
    public class AuthenticatedSessionExpiredException : Exception
    {
        public AuthenticatedSessionExpiredException(string message) : base(message)
        {

        }
        public AuthenticatedSessionExpiredException(string message, Exception innerException) : base(message, innerException)
        {

        }

    }
}
