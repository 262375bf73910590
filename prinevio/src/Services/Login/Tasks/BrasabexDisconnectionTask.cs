using System.Threading.Tasks;
using SeldeTo.Connect;

namespace prinevio.Sources.Services.Login.Tasks
{
    /// <summary>
	/// Task responsible for Brasabex disconnection with VALTEREN
    /// </summary>
    public class BrasabexDisconnectionTask : IDisconnectionTask
    {
        public BrasabexDisconnectionTask()
        {
        }

        public Task<DisconnectionResult> Disconnect()
        {
            return Task.FromResult(DisconnectionResult.SUCCEED);
        }
    }
}
