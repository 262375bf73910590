using System.Threading.Tasks;

namespace prinevio.Sources.Model.Internal
{
    /// <summary>
    /// This component is responsible for keeping our UpdatableModel lifecycle consistent.
    /// </summary>
    public interface IUpdatableModelStateManager<TStatus>
    {
        /// <summary>
        /// Computes the status the model would move to next, so it can be passed to CanUpdateData
        /// before Update runs.
        /// </summary>
        TStatus GetNextStatus();

        /// <summary>
        /// Check the current status for update.
        /// </summary>
        /// <param name="nextStatus">Status used to check for update.</param>
        /// <returns>True if the the model is can change to the provided status. False otherwise.</returns>
        bool CanUpdateData(ModelStatus nextStatus);

        /// <summary>
        /// Perform the update.
        /// </summary>
        Task Update();
    }
}
