/*
 * Builds OAuth2 session managers that pair an OAuth2Service, set up with the given config and HTTP
 * service, with the given session storage.
 */
using NodaTime;
using NormeZo.Net.OAuth2.Services.Assemblers;

namespace NormeZo.Net.OAuth2.Services
{
    public class OAuth2SessionManagerFactory
    {
        public OAuth2SessionManagerFactory(IClock clock)
        {
            Clock = clock;
        }

        public IClock Clock { get; set; }

        public IOAuth2SessionManager CreateSessionManager(
            OAuth2Config config,
            IHttpService httpService,
            ISessionStorageService sessionStorageService)
        {
            // The clock is read on each call, so setting Clock later affects only managers created
            // afterwards.
            var service = new OAuth2Service(httpService, new AccessTokenResponseAssembler { Clock = Clock })
            {
                Config = config
            };

            return new OAuth2SessionManager(service, sessionStorageService);
        }
    }
}
