/*
 * Combines status, dirty tracking and updating with an awaitable Ready step.
 */
using System.Threading.Tasks;

namespace SeldeTo.Core.Model {
    public interface IUpdatableModel<TStatus> : IBasicModel<TStatus>, IUpdatable {
        Task Ready ();
    }
}
