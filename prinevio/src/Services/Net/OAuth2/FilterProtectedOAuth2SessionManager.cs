/*
 * Wraps an OAuth2 session manager and puts a lifecycle auth filter in front of token access and
 * session restoring. Events, the current session, authorization requests and session start and end
 * are forwarded unchanged. GetAccessToken and RestoreSessionAsync consult the filter only for
 * authenticated sessions, and a refused filter turns into a null token or a failed restore.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Services.Auth.Filters;
using NormeZo.LoggerFacade;
using NormeZo.Net.OAuth2;

namespace prinevio.Sources.Services.Net.OAuth2
{
    public class FilterProtectedOAuth2SessionManager : IOAuth2SessionManager
    {
        private static readonly ILogger Logger = Log.ForContext<FilterProtectedOAuth2SessionManager>();

        private readonly IOAuth2SessionManager _baseOAuth2SessionManager;
        private readonly ILifecycleAuthFilterService _authFilter;

        public FilterProtectedOAuth2SessionManager(IOAuth2SessionManager baseOAuth2SessionManager, ILifecycleAuthFilterService authFilter)
        {
            _baseOAuth2SessionManager = baseOAuth2SessionManager;
            _authFilter = authFilter;
        }

        public IOAuth2Session CurrentSession => _baseOAuth2SessionManager.CurrentSession;

        public event Action SessionRestored
        {
            add => _baseOAuth2SessionManager.SessionRestored += value;
            remove => _baseOAuth2SessionManager.SessionRestored -= value;
        }

        public event Action SessionExpired
        {
            add => _baseOAuth2SessionManager.SessionExpired += value;
            remove => _baseOAuth2SessionManager.SessionExpired -= value;
        }

        public event Action SessionChanged
        {
            add => _baseOAuth2SessionManager.SessionChanged += value;
            remove => _baseOAuth2SessionManager.SessionChanged -= value;
        }

        public Task<OAuth2AuthorizationRequest> CreateAuthorizationRequest()
        {
            return _baseOAuth2SessionManager.CreateAuthorizationRequest();
        }

        public Task EndAuthenticatedSession()
        {
            return _baseOAuth2SessionManager.EndAuthenticatedSession();
        }

        public void SaveCurrentSession()
        {
            _baseOAuth2SessionManager.SaveCurrentSession();
        }

        public Task StartAuthenticatedSession(OAuth2AuthorizationCode code, OAuth2AuthorizationRequest authorizationRequest)
        {
            return _baseOAuth2SessionManager.StartAuthenticatedSession(code, authorizationRequest);
        }

        public async Task<OAuth2AccessToken> GetAccessToken(bool forceRefresh = false)
        {
            Logger.Debug($"GetAccessToken");
            // Unauthenticated callers skip the filter and get whatever the wrapped manager
            // returns.
            if (await _baseOAuth2SessionManager.IsAuthenticated())
            {
                // A refused filter yields null rather than an exception, so callers must handle a
                // null token. The filter gets true here and false during restore.
                if (!await _authFilter.Filter(true)) return null;
            }
            return await _baseOAuth2SessionManager.GetAccessToken(forceRefresh);
        }

        public Task<bool> IsAuthenticated()
        {
            return _baseOAuth2SessionManager.IsAuthenticated();
        }

        public void RestoreSession()
        {
            // Only the async restore is available; any caller of this synchronous method gets
            // NotSupportedException.
            throw new NotSupportedException("This method is not supported in the current implementation");
        }

        public Task<bool> RestoreSessionAsync(Func<IOAuth2Session, Task<bool>> sessionValidator = null)
        {
            Logger.Debug($"RestoreSessionAsync");
            return _baseOAuth2SessionManager.RestoreSessionAsync(async (session) =>
            {
                // An unauthenticated restored session is accepted at once; neither the filter nor
                // the caller's validator runs.
                if (!session.IsAuthenticated()) return true;
                // Set before filtering, so the filter runs in this state during every
                // authenticated restore.
                _authFilter.SetNeedAuthenticate(true);
                if (await _authFilter.Filter(false))
                {
                    // The filter must pass first; the caller's validator, if any, then has the
                    // final say. Example: filter true and no validator gives true; filter false
                    // gives false whatever the validator would say.
                    return sessionValidator == null || await sessionValidator(session);
                }
                return false;
            });
        }
    }
}
