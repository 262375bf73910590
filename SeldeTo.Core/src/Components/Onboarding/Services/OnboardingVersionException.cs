/*
 * Defines an exception type with no state of its own; its three constructors forward to the
 * matching Exception base constructors.
 */
using System;

namespace SeldeTo.Core.Components.Onboarding.Services
{
    public class OnboardingVersionException : Exception
    {
        public OnboardingVersionException()
        {
        }

        public OnboardingVersionException(string message) : base(message)
        {
        }

        public OnboardingVersionException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
