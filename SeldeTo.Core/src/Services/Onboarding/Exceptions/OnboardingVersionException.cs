using System;

namespace SeldeTo.Core.Services.Onboarding.Exceptions
{
    /// <summary>
    /// Exception émise lors d'un échec de parsing d'un numero de version.
    /// </summary>
    public class OnboardingVersionException : Exception
    {
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="message">Message d'erreur.</param>
        public OnboardingVersionException(string message) : base(message)
        {
        }

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        /// <param name="message">Message d'erreur.</param>
        /// <param name="innerException">Exception interne.</param>
        public OnboardingVersionException(string message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public OnboardingVersionException()
        {
        }
    }
}
