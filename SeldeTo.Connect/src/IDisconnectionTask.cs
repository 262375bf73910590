/*
 * Contract for one disconnection attempt, reporting its outcome as a DisconnectionResult.
 */
namespace SeldeTo.Connect
{
    using System.Threading.Tasks;

    public interface IDisconnectionTask
    {
        Task<DisconnectionResult> Disconnect();
    }
}
