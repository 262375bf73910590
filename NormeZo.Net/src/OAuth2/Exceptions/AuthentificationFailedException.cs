/*
 * Authentication failure exception. Description is set only by the two-argument constructor and
 * stays null otherwise.
 */
using System;

namespace NormeZo.Net.OAuth2.Exceptions
{
    public class AuthentificationFailedException : Exception
    {
        public AuthentificationFailedException(string message) : base(message)
        {
        }

        public AuthentificationFailedException(string message, string description) : base(message)
        {
            Description = description;
        }

        public string Description { get; private set; }
    }

}
