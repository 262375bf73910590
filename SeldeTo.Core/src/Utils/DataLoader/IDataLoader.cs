using System.Threading.Tasks;

namespace SeldeTo.Core.Utils.DataLoader 
{ 
    /// <summary>
    /// Covariant in T: a loader of a derived type can be used as a loader of its base type.
    /// </summary>
    public interface IDataLoader<out T>
    {
        T Data { get; }
        DataLoaderStatus Status { get; }

        /// <summary>
        /// After Invalidate, the next call reloads instead of reusing Data.
        /// </summary>
        Task LoadAsync();

        /// <summary>
        /// Invalidate current loaded data.
        /// If loading is in progress Loading member will stop loading and Data, if any will be saved
        /// When invalidated, every call to Loading will imply reload of data
        /// </summary>
        void Invalidate();
    }
}
