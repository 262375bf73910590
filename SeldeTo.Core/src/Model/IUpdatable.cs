using System.Threading.Tasks;

namespace SeldeTo.Core.Model {
    /// <summary>
    /// A model that can be saved or updated asynchronously, with a flag showing whether an update
    /// is running.
    /// </summary>
    public interface IUpdatable {
        /// <summary>
        /// Update this model, take into account current IsDirty state
        /// </summary>
        Task Update ();

        /// <summary>
        /// Indicate if Update() is still running
        /// </summary>
        bool IsUpdatePending {
            get;
        }
    }
}
