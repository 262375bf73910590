/*
 * Asynchronously decides from a reason and a local auth result whether to disconnect, with the
 * same shape as DisconnectingDelegate.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Auth.Filters.Handlers
{
    public interface ILocalAuthDisconnectingHandler
    {
        Task<bool> ShouldDisconnect(DisconnectingReason reason, ILocalAuthenticationResult result);
    }
}
