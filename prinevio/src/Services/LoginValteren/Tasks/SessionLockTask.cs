/*
 * Locks the session by saving an unauthenticated OAuth2 session with no access token, then having
 * the session manager restore from storage so its state follows what was saved. Success is
 * reported once both calls complete; exceptions pass to the caller.
 */
using NormeZo.Net.OAuth2;
using System.Threading.Tasks;
using SeldeTo.Connect;
using NormeZo.Net.OAuth2.Sessions;

namespace prinevio.Sources.Services.LoginValteren.Tasks
{
    /// <summary>
    /// Task responsible for locking the VALTEREN session
    /// </summary>
    public class SessionLockTask : ISessionLockTask
    {
        readonly IOAuth2SessionManager _sessionManager;
        readonly ISessionStorageService _sessionStorage;

        public SessionLockTask(IOAuth2SessionManager sessionManager, ISessionStorageService sessionStorage)
        {
            _sessionManager = sessionManager;
            _sessionStorage = sessionStorage;
        }

        public async Task<SessionLockResult> LockSession()
        {
            _sessionStorage.SaveSession(new NotAuthenticatedOAuth2Session(accessToken: null));
            await _sessionManager.RestoreSessionAsync();
            return SessionLockResult.Success;
        }
    }
}
