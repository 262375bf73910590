using System;
using System.Threading.Tasks;

namespace NormeZo.Net.OAuth2
{
    /// <summary>
    /// Events fire on session changes. The save and restore methods persist the session.
    /// </summary>
    public interface IOAuth2SessionManager
    {
        /// <summary>
        /// Event that is fired when an existing session expires or the tokens are refreshed.
        /// </summary>
        event Action SessionExpired;

        /// <summary>
        /// Event that is fired when the session has changed - changed can mean by starting a new session
        /// or refreshing the existing session.
        /// </summary>
        event Action SessionChanged;

        /// <summary>
        /// Fires when a saved session is loaded back.
        /// </summary>
        event Action SessionRestored;

        /// <summary>
        /// Creates an authorization request that is to be used to validate the server response authenticity. 
        /// </summary>
        /// <returns>A previous "registered" authorization request (a verification key is returned along with the session data).</returns>
        Task<OAuth2AuthorizationRequest> CreateAuthorizationRequest();

        /// <summary>
        /// Returns a valid access token. Use this method to request a valid access token
        /// through the session manager without dealing with the service to retrieve it.
        /// </summary>
        /// <param name="forceRefresh">If true, the token will bre refreshed even if it hasn't expired.</param>
        Task<OAuth2AccessToken> GetAccessToken(bool forceRefresh = false);

        /// <summary>
        /// Returns true if the current session is authenticated
        /// </summary>
        Task<bool> IsAuthenticated();

        /// <summary>
        /// Creates a new session from the authorization response. This method uses the authorization 
        /// response to create a session that can be used to authenticated future requests.
        /// </summary>
        /// <param name="code">The authorization code received from the authorization service</param>
        /// <param name="authorizationRequest">The authorization request that originated the response. This value is used to validate the response.</param>
        Task StartAuthenticatedSession(OAuth2AuthorizationCode code, OAuth2AuthorizationRequest authorizationRequest);

        /// <summary>
        /// Ends the current session. The identity token can be used to logout the user from the authorization server.
        /// Usually this will be where you logout from the authorization web site and clean up all authentication
        /// cookies.
        /// </summary>
        Task EndAuthenticatedSession();

        /// <summary>
        /// Save the current session to persistent storage, for later retrieval. Use RestoreSession() to retrieve
        /// the session.
        /// </summary>
        void SaveCurrentSession();

        /// <summary>
        /// Restore the session from persistent storage, if it is available.
        /// </summary>
        void RestoreSession();

        /// <summary>
        /// When a validator is given, it decides whether the loaded session is accepted. The result
        /// reports whether a session was restored.
        /// </summary>
        Task<bool> RestoreSessionAsync(Func<IOAuth2Session, Task<bool>> sessionValidator = null);

        /// <summary>
        /// The session in use right now.
        /// </summary>
        IOAuth2Session CurrentSession { get; }
    }
}
