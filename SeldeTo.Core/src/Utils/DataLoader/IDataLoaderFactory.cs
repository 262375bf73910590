/*
 * Creates data loaders around an asynchronous data provider. The cached variant also takes a
 * synchronous try-get delegate that reads data already held in a cache.
 */
using System;
using System.Threading.Tasks;

namespace SeldeTo.Core.Utils.DataLoader 
{ 
    public interface IDataLoaderFactory
    {
        IDataLoader<T> Create<T>(Func<Task<T>> dataProvider);
        ICachableDataLoader<T> CreateWithCache<T>(Func<Task<T>> dataProvider, 
                                                  CachedDataProvider<T> cachedDataProvider);
    }
}
