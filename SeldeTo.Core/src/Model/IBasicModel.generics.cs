using System.ComponentModel;

namespace SeldeTo.Core.Model {
    /// <summary>
    /// A model that reports changes, tracks its source status and can be marked as needing to be
    /// saved.
    /// </summary>
    public interface IBasicModel<TStatus> : INotifyPropertyChanged {
        /// <summary>
        /// Status of the model in regard to repository where data came from (could change)
        /// </summary>
        /// <value>The status.</value>
        TStatus Status {
            get;
        }

        /// <summary>
        /// Indicate that <c>Model</c> has been modified and need to be updated / saved
        /// </summary>
        /// <value><c>true</c> if this instance is dirty; otherwise, <c>false</c>.</value>
        bool IsDirty {
            get;
            set;
        }
    }
}
