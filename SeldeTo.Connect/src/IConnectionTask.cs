/*
 * Contract for one connection attempt, reported as success, failure or cancellation.
 */
namespace SeldeTo.Connect
{
    using System.Threading.Tasks;

    using global::SeldeTo.Connect.Services;

    public interface IConnectionTask
    {
        Task<ConnectionResult> Connect();
    }
}
