/*
 * Session storage that stores nothing: loading yields a null token and saving discards it.
 */
using System.Threading.Tasks;

namespace NormeZo.Net.OAuth2.Services
{
    public class NullSessionStorageService : ISessionStorageService
    {
        public NullSessionStorageService()
        {
        }

        public Task<OAuth2AccessToken> LoadAccessToken()
        {
            return Task.FromResult<OAuth2AccessToken>(null);
        }

        public Task SaveAccessToken(OAuth2AccessToken token)
        {
            // A completed task, so awaiting the save returns at once.
            return Task.FromResult(0);
        }
    }
}
