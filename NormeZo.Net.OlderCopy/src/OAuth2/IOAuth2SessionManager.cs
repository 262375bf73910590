/*
 * Exposes the current OAuth2 access token and fetches one, optionally forcing a refresh.
 */
using System.Threading.Tasks;

namespace NormeZo.Net.OAuth2
{
    public interface IOAuth2SessionManager
    {
        Task<OAuth2AccessToken> GetAccessToken(bool forceRefresh = false);
        OAuth2AccessToken CurrentAccessToken { get; }        
    }
}
