using System;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.LoggerFacade;

namespace SeldeTo.Core.Utils.DataLoader
{
    /// <summary>
    /// Loader data from a cache if possible.
    /// </summary>
    public class CachableDataLoader<T> : DataLoader<T>, ICachableDataLoader<T>
    {
        private readonly CachedDataProvider<T> _cachedDataProvider;
        private readonly SemaphoreSlim _loadingSemaphore = new SemaphoreSlim(1, 1);

        private readonly ILogger Logger = Log.ForContext<CachableDataLoader<T>>();

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataProvider">Provider to load data</param>
        /// <param name="cachedDataProvider">Provider to load from cache</param>
        public CachableDataLoader(Func<Task<T>> dataProvider, CachedDataProvider<T> cachedDataProvider)
        : base(dataProvider)
        {
            _cachedDataProvider = cachedDataProvider;
        }
        #endregion

        #region Load methods

        /// <inheritdoc />
        public bool TryLoadFromCache()
        {
            // Fast path with no wait: a loaded or loading loader reports success at once.
            if (!IsLoadNeeded) return true;

            try
            {
                _loadingSemaphore.Wait();

                // Checked again under the semaphore, since another caller may have loaded while
                // this one waited.
                if (!IsLoadNeeded) return true;

                // The delegate reports through its return value whether the cache held data; false
                // marks the loader Failed, so a later LoadAsync still runs.
                var hasData = _cachedDataProvider(out var data);
                if (hasData)
                {
                    SetData(data);
                }
                else SetFailed();

                return hasData;
            }
            catch (Exception ex)
            {
                Logger.Error("Can't load data from cache: {0}", ex.Message, ex);
                // A throwing cache also sets Failed, which keeps IsLoadNeeded true so a network
                // load can follow.
                SetFailed();

                return false;
            }
            finally
            {
                _loadingSemaphore.Release();
            }
        }

        /// <inheritdoc />
        public override async Task LoadAsync()
        {
            try
            {
                // The same semaphore as TryLoadFromCache, so a cache read and a provider load
                // never start together. It is held until the load completes.
                await _loadingSemaphore.WaitAsync();
                await base.LoadAsync();
            }
            finally
            {
                try
                {
                    _loadingSemaphore.Release();
                }
                catch (ObjectDisposedException)
                {
                    // The loader was disposed while this load was pending; nothing is left to release.
                }
            }
        }
        #endregion

        /// <summary>
        /// The semaphore is disposed before the base cancels any pending load.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && _loadingSemaphore != null)
            {
                _loadingSemaphore.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
