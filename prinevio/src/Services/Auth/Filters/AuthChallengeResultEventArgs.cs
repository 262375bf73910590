/*
 * Carries a local authentication result together with the local auth mode it was obtained under,
 * as read-only event data.
 */
using System;
namespace prinevio.Sources.Services.Auth.Filters
{
    public class AuthChallengeResultEventArgs : EventArgs
    {
        public AuthChallengeResultEventArgs(ILocalAuthenticationResult result, LocalAuthMode authMode)
        {
            Result = result;
            AuthMode = authMode;
        }

        public ILocalAuthenticationResult Result { get; }
        public LocalAuthMode AuthMode { get; }
    }
}
