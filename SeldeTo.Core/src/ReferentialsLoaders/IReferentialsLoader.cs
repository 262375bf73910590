/*
 * Loads a referential of type T asynchronously and lets callers await loading, which yields a
 * boolean. The delegate describes any parameterless asynchronous producer of a value.
 */
using System.Threading.Tasks;

namespace SeldeTo.Core.ReferentialsLoaders
{
    public interface IReferentialsLoader<T> where T : IReferential
    {
        Task<T> LoadReferentials();

        Task<bool> WaitForLoading();
    }

    public delegate Task<U> LoadReferentials<U>();
}
