/*
 * Owns the current OAuth2 session and hands out access tokens, renewing them on demand. The
 * session starts unauthenticated with no token. GetAccessToken renews through OAuth2Service, using
 * the refresh token when authenticated and the client-credentials grant otherwise, then persists
 * the result through the storage service. Login exchanges an authorization code and validates the
 * response before the session switches; logout switches locally first and then notifies the
 * server. GetAccessToken, IsAuthenticated and both restore methods run under one single-slot
 * semaphore, and every change of session instance raises SessionChanged.
 */
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System;
using NodaTime;
using NormeZo.LoggerFacade;
using NormeZo.Net.OAuth2.Services.Models;
using NormeZo.Net.OAuth2.Services.Validators;
using NormeZo.Net.OAuth2.Exceptions;
using NormeZo.Net.OAuth2.Sessions;

namespace NormeZo.Net.OAuth2.Services
{
    public class OAuth2SessionManager : IOAuth2SessionManager
    {
        private static ILogger Logger = Log.ForContext<OAuth2SessionManager>();

        private readonly ISessionStorageService _sessionStorage;
        private readonly IOAuth2Service _apiService;
        private readonly IAccessTokenResponseValidator _accessTokenResponseValidator;

        /// <summary>
        /// Used only for the expiry check in GetAccessToken; when null, the system clock is used.
        /// </summary>
        public IClock Clock { get; set; }

        private IOAuth2Session _currentSession;

        /// <summary>
        /// Has a single slot, and SemaphoreSlim is not reentrant. Code that holds it must not call
        /// another method here that waits on it, which RenewAccessToken does not.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Each event starts with an empty handler so it can be raised without a null check.
        /// </summary>
        public event Action SessionExpired = delegate { };
        public event Action SessionChanged = delegate { };
        public event Action SessionRestored = delegate { };

        internal OAuth2SessionManager(IOAuth2Service apiService, ISessionStorageService sessionStorage, IAccessTokenResponseValidator accessTokenResponseValidator)
        {
            _sessionStorage = sessionStorage;
            _apiService = apiService;
            _accessTokenResponseValidator = accessTokenResponseValidator;
            // Starts with no access token, so the first GetAccessToken call renews.
            _currentSession = new NotAuthenticatedOAuth2Session(null);
        }

        /// <summary>
        /// Sessions are not persisted (loading gives null), and responses are checked by the full
        /// validator with the system clock.
        /// </summary>
        public OAuth2SessionManager(IOAuth2Service apiService) : this(apiService, new NullSessionStorageService(), new AccessTokenResponseValidator(SystemClock.Instance))
        {
        }

        public Task<OAuth2AuthorizationRequest> CreateAuthorizationRequest()
        {
            return _apiService.CreateAuthorizationRequest();
        }

        public async Task<OAuth2AccessToken> GetAccessToken(bool forceRefresh = false)
        {
            try
            {
                await _semaphore.WaitAsync();
                OAuth2AccessToken accessToken = CurrentSession?.AccessToken;
                // Example: the initial session has a null token, so this renews through the
                // client-credentials grant. A token that IsExpired reports as expired against
                // Clock is renewed the same way.
                if (forceRefresh || accessToken == null || accessToken.IsExpired(Clock ?? SystemClock.Instance))
                {
                    accessToken = await RenewAccessToken();
                }
                return accessToken;
            }
            finally
            {
                _semaphore.Release();
            }

        }

        public async Task<bool> IsAuthenticated()
        {
            try
            {
                await _semaphore.WaitAsync();
                // CurrentSession can be null after a restore from storage that returned nothing,
                // as NullSessionStorageService does.
                return CurrentSession != null && CurrentSession.IsAuthenticated();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        /// <summary>
        /// The session changes only after validation succeeds. On failure the server session is
        /// ended with the returned ID token and the validation exception is rethrown, unless
        /// EndSession itself throws, in which case its exception replaces it.
        /// </summary>
        public async Task StartAuthenticatedSession(OAuth2AuthorizationCode code, OAuth2AuthorizationRequest authorizationRequest)
        {
            AccessTokenResponse response = await _apiService.RequestAccessToken(code);
            try
            {
                _accessTokenResponseValidator.Validate(response, authorizationRequest);
            }
            catch (Exception)
            {
                if(response != null) {
                    await _apiService.EndSession(response.IdToken);
                }
                throw;
            }

            CurrentSession = new AuthenticatedOAuth2Session(response.AccessToken, response.IdToken, response.RefreshToken);
        }

        public async Task EndAuthenticatedSession()
        {
            IOAuth2Session session = CurrentSession;
            // Local state is cleared and saved before the server call, so a failed logout at the
            // server still leaves the client logged out; that failure is only logged.
            StartNotAuthenticatedSession();
            if(session != null && session.IsAuthenticated()) {
                try {
                    await _apiService.EndSession(session.IdToken);
                }
                catch (Exception exc) {
                    Logger.Error("Failed to end session : {0}", exc);
                }
            }
        }

        public void SaveCurrentSession()
        {
            _sessionStorage.SaveSession(CurrentSession);
        }

        /// <summary>
        /// SessionRestored is raised even when storage returned null, which leaves CurrentSession
        /// null. Handlers run while the semaphore is held, so a handler that blocks on
        /// GetAccessToken or IsAuthenticated would wait forever.
        /// </summary>
        public void RestoreSession()
        {
            _semaphore.Wait();
            try
            {
                CurrentSession = _sessionStorage.LoadSession();
                SessionRestored();
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public async Task<bool> RestoreSessionAsync(Func<IOAuth2Session, Task<bool>> sessionValidator = null)
        {
            try
            {
                await _semaphore.WaitAsync();
                IOAuth2Session loaded = _sessionStorage.LoadSession();
                // A validator that returns false keeps the current session, raises no event and
                // yields false. Without a validator, the loaded session is accepted.
                if (sessionValidator != null && !(await sessionValidator(loaded)))
                {
                    return false;
                }
                CurrentSession = loaded;
                SessionRestored();
                return true;
            }
            finally
            {
                _semaphore.Release();
            }
        }

        public IOAuth2Session CurrentSession
        {
            get { return _currentSession; }
            private set
            {
                // Compares references, not Equals: a new session object raises SessionChanged even
                // if it equals the old one, so each renewal raises it.
                if (!ReferenceEquals(_currentSession, value))
                {
                    _currentSession = value;
                    SessionChanged();
                }
            }
        }

        /// <summary>
        /// Callers must already hold the semaphore. Only an expired refresh token is handled here:
        /// the session drops to unauthenticated and is saved, SessionExpired fires, and
        /// AuthenticatedSessionExpiredException wraps the cause. Any other failure propagates and
        /// leaves the session as it was.
        /// </summary>
        private async Task<OAuth2AccessToken> RenewAccessToken()
        {
            try
            {
                CurrentSession = await RenewSession(CurrentSession);
                SaveCurrentSession();
                return CurrentSession.AccessToken;
            }
            catch (RefreshTokenExpiredException ex)
            {
                StartNotAuthenticatedSession();
                SessionExpired();
                throw new AuthenticatedSessionExpiredException("Session is expired", ex);
            }
        }

        private async Task<IOAuth2Session> RenewSession(IOAuth2Session session)
        {
            if (session != null && session.IsAuthenticated())
            {
                AccessTokenResponse response = await _apiService.RequestAccessToken(session.RefreshToken);
                // The ID token in the refresh response is not used; the session keeps the ID token
                // from login.
                return new AuthenticatedOAuth2Session(response.AccessToken, session.IdToken, response.RefreshToken);
            }

            // A null or unauthenticated session gets a client-credentials token wrapped in a new
            // unauthenticated session.
            AccessTokenResponse response2 = await _apiService.RequestAccessToken();

            return new NotAuthenticatedOAuth2Session(response2.AccessToken);
        }

        private void StartNotAuthenticatedSession()
        {
            CurrentSession = new NotAuthenticatedOAuth2Session(null);
            // Saving here overwrites the stored session with the empty one.
            SaveCurrentSession();
        }
    }
}
