/*
 * Produces a loader for referentials of type T.
 */
namespace SeldeTo.Core.ReferentialsLoaders
{
    public interface IReferentialsLoaderFactory<T> where T : IReferential
    {
        IReferentialsLoader<T> Create();
    }
}
