/*
 * Contract for asynchronously requesting a new OAuth2 access token.
 */
using System.Threading.Tasks;

namespace NormeZo.Net.OAuth2
{
    public interface IOAuth2Service
    {
        Task<OAuth2AccessToken> RequestAccessToken();
    }
}
