using System;
using System.Threading.Tasks;

namespace SeldeTo.Core.Utils.DataLoader
{
    /// <inheritdoc />
    public class DataLoaderFactory : IDataLoaderFactory
    {

        /// <inheritdoc />
        public IDataLoader<T> Create<T>(Func<Task<T>> dataProvider) => new DataLoader<T>(dataProvider);

        /// <inheritdoc />
        public ICachableDataLoader<T> CreateWithCache<T>(Func<Task<T>> dataProvider, CachedDataProvider<T> cachedDataProvider)
            => new CachableDataLoader<T>(dataProvider, cachedDataProvider);
    }
}
