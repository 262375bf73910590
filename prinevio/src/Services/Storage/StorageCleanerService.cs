/*
 * Wipes locally stored authentication state in one call. The PIN code is deleted, an
 * unauthenticated session is saved as the stored session, and the local auth repository is
 * cleared, in that order.
 */
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Services.Auth.PinCode;
using NormeZo.Net.OAuth2;
using NormeZo.Net.OAuth2.Sessions;

namespace prinevio.Sources.Services.Storage
{
    public class StorageCleanerService : IStorageCleanerService
    {
        private readonly IPinCodeStorageService  _pinCodeStorage;
        private readonly ISessionStorageService  _sessionStorage;
        private readonly ILocalAuthRepositoryService _localAuthRepository;

        public StorageCleanerService(IPinCodeStorageService pinCodeStorage, ISessionStorageService sessionStorage, ILocalAuthRepositoryService localAuthRepository)
        {
            _pinCodeStorage = pinCodeStorage;
            _sessionStorage = sessionStorage;
            _localAuthRepository = localAuthRepository;
        }

        public void CleanSessionData()
        {
            _pinCodeStorage.Delete();
            // A NotAuthenticatedOAuth2Session built with a null argument is saved, rather than the
            // session being deleted.
            _sessionStorage.SaveSession(new NotAuthenticatedOAuth2Session(null));
            _localAuthRepository.Clear();
        }
    }
}
