/*
 * Fetches the user's agent data asynchronously, with an optional cancellation token.
 */
using prinevio.Sources.Model.Agent;
using System.Threading;
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Agent
{
    public interface IAgentService
    {
        Task<UserAgentData> GetUserAgentData(CancellationToken cancellationToken = default);
    }
}
