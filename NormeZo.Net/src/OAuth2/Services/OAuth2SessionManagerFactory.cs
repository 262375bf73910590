/*
 * Assembles a session manager. It wraps a fixed config in a provider when needed, builds the token
 * assembler and validator on the shared Clock, and creates OAuth2Service. It then wraps the
 * validator so the configuration can switch validation off, and by default restores the stored
 * session before returning.
 */
using NodaTime;
using NormeZo.Net.OAuth.Services.Parameters;
using NormeZo.Net.OAuth2.Services.Assemblers;
using NormeZo.Net.OAuth2.Services.Dto;
using NormeZo.Net.OAuth2.Services.Validators;

namespace NormeZo.Net.OAuth2.Services
{
    public class OAuth2SessionManagerFactory
    {
        public IClock Clock { get; set; }

        /// <summary>
        /// When true, CreateSessionManager restores synchronously on the calling thread, taking the
        /// manager's semaphore and raising SessionRestored before the caller has had a chance to
        /// subscribe.
        /// </summary>
        public bool DoRestoreSession { get; set; } = true;

        public OAuth2SessionManagerFactory(IClock clock)
        {
            Clock = clock;
        }
        
        public IOAuth2SessionManager CreateSessionManager(OAuth2Config config, IHttpService httpService, ISessionStorageService sessionStorageService, IOAuth2AdditionalParameters oauth2AdditionalParameters = null)
        {
            var configProvider = new ConstantOAuth2ConfigProvider(config);
            return CreateSessionManager(configProvider, httpService, sessionStorageService, oauth2AdditionalParameters);
        }

        public IOAuth2SessionManager CreateSessionManager(IOAuth2ConfigProvider configProvider, IHttpService httpService, ISessionStorageService sessionStorageService, IOAuth2AdditionalParameters oauth2AdditionalParameters = null)
        {
            var responseAssembler = new AccessTokenResponseAssembler()
            {
                Clock = Clock,
            };
            var oauthAdditionalParameters = oauth2AdditionalParameters ?? new DefaultOAuth2AdditionalParameters(null);
            var apiService = new OAuth2Service(httpService, configProvider, responseAssembler, oauthAdditionalParameters);
            var responseValidator = new AccessTokenResponseValidator(Clock);
            // Subscribes to the provider's ConfigChanged, so the BypassAccessTokenValidation flag
            // follows later configuration changes.
            var bypassableResponseValidator = new BypassableAccessTokenResponseValidator(responseValidator, configProvider);
            var sessionManager = new OAuth2SessionManager(apiService, sessionStorageService, bypassableResponseValidator);
            if (DoRestoreSession)
                sessionManager.RestoreSession();
            return sessionManager;
        }
    }
}
