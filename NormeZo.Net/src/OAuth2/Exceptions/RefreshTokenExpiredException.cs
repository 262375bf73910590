/*
 * Plain exception with an optional message; the parameterless form keeps the default Exception
 * message.
 */
using System;

namespace NormeZo.Net.OAuth2.Exceptions
{
    public class RefreshTokenExpiredException : Exception
    {
        public RefreshTokenExpiredException() { }

        public RefreshTokenExpiredException(string message) : base(message)
        {

        }
    }
}
