/*
 * Adds a synchronous cache attempt to a data loader and keeps T covariant because no member takes
 * a T. The delegate follows the try pattern: it returns success and passes the data out through an
 * out parameter.
 */
namespace SeldeTo.Core.Utils.DataLoader 
{ 
    public interface ICachableDataLoader<out T> : IDataLoader<T>
    {
        bool TryLoadFromCache();
    }

    public delegate bool CachedDataProvider<T>(out T data);
}
