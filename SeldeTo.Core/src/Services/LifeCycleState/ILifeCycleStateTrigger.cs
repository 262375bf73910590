using System.Threading.Tasks;

namespace SeldeTo.Core.Services.LifeCycleState
{
    /// <summary>
    /// Starts something that drives lifecycle state changes; Init runs once.
    /// </summary>
    public interface ILifeCycleStateTrigger
    {
        /// <summary>
        /// Initialization method.
        /// Called once when LifeCycleStateTrigger is initialized
        /// </summary>
        Task Init();
    }
}
