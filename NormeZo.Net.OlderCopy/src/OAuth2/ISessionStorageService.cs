/*
 * Contract to asynchronously load and save a stored OAuth2 access token.
 */
using System.Threading.Tasks;

namespace NormeZo.Net.OAuth2
{
    public interface ISessionStorageService
    {
        Task<OAuth2AccessToken> LoadAccessToken();
        Task SaveAccessToken(OAuth2AccessToken token);
    }
}
