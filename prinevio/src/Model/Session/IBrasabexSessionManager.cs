/*
 * Inner session manager variant adding a settable timeout in seconds, a session-time reset, and
 * credential login returning BrasabexLoginResult.
 */
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.User.Data;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Session
{
	public interface IBrasabexSessionManager : IInnerSessionManager
    {
        int TimeoutSeconds { get; set; }

        void ResetSessionTime();

        Task<BrasabexLoginResult> Login(ILoginCredentials credentials);
    }
}
