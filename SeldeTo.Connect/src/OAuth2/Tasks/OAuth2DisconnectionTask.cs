/*
 * Disconnects by ending the authenticated OAuth2 session through the session manager.
 */
using SeldeTo.Connect.Tasks;
using System.Threading.Tasks;
using NormeZo.Net.OAuth2;

namespace SeldeTo.Connect.OAuth2.Tasks
{
    /// <summary>
    /// Task permettant de gérer la déconnexion OAuth2.
    /// </summary>
    public class OAuth2DisconnectionTask : IDisconnectionTask
    {
        readonly IOAuth2SessionManager _sessionManager;

        ///<inheritdoc/>
        public OAuth2DisconnectionTask(IOAuth2SessionManager sessionManager)
        {
            _sessionManager = sessionManager;
        }

        /// <inheritdoc />
        public async Task<DisconnectionResult> Disconnect()
        {
            await _sessionManager.EndAuthenticatedSession();
            // Returns SUCCEED whenever EndAuthenticatedSession completes. An exception from that
            // call propagates to the caller; ConnectionExecutor.Disconnect turns it into FAILED.
            return DisconnectionResult.SUCCEED;
        }
    }
}
