/*
 * Caches one OAuth2 access token and asks the API service for a new one when it is missing,
 * invalid, expired by Clock, or a refresh is forced, saving it to session storage if there is one.
 * GetAccessToken checks and renews under an async lock, so a waiting caller then sees the token
 * just fetched.
 */
using System;
using System.Threading.Tasks;
using NodaTime;
using Nito.AsyncEx;
using Serilog;
using NormeZo.Net.OAuth2.Services;

namespace NormeZo.Net.OAuth2.Services {
    public class OAuth2SessionManager : IOAuth2SessionManager {
        private readonly ISessionStorageService _sessionStorage;
        private readonly IOAuth2Service _apiService;

        public OAuth2SessionManager (IOAuth2Service apiService, ISessionStorageService sessionStorage)
        {
            _sessionStorage = sessionStorage;
            _apiService = apiService;
        }

        /// <summary>
        /// With null storage, renewed tokens live only in memory.
        /// </summary>
        public OAuth2SessionManager (IOAuth2Service apiService) : this(apiService, null)
        {
            
        }

        public IClock Clock { get; set; }
        public OAuth2AccessToken CurrentAccessToken { get; private set; }

        readonly AsyncLock _mutex = new AsyncLock();

        /// <summary>
        /// The empty default handler lets it be raised without a null check.
        /// </summary>
        public event Action<OAuth2AccessToken> OnAccessTokenChanged = (a) => { };

        public async Task<OAuth2AccessToken> GetAccessToken(bool forceRefresh = false)
        {
            using (await _mutex.LockAsync()) {
                bool shouldRenew = forceRefresh ||
                CurrentAccessToken == null ||
                !CurrentAccessToken.IsValid ||
                CurrentAccessToken.IsExpired(Clock);

                if (shouldRenew) {
                    // If renewal throws, the exception leaves through the using block, which frees
                    // the lock, and the event is not raised.
                    await RenewAccessToken();
                    OnAccessTokenChanged(CurrentAccessToken);
                }

                return CurrentAccessToken;
            }

        }

        public async Task RenewAccessToken ()
        {
            CurrentAccessToken = await _apiService.RequestAccessToken();
            if (_sessionStorage != null) await _sessionStorage.SaveAccessToken(CurrentAccessToken);
        }
    }
}
