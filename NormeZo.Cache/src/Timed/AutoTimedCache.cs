using System;
using System.Threading.Tasks;
using NodaTime;

namespace NormeZo.Cache.Timed
{
    /// <summary>
    /// Holds one value that the data provider fetches again once it is older than the ttl.
    /// Callers asking while a fetch runs share that fetch; a failed fetch keeps nothing, so the
    /// next call fetches again.
    /// </summary>
    public class AutoTimedCache<T>
    {
        private readonly Duration _ttl;
        private readonly IClock _clock;
        private readonly Func<AutoTimedCache<T>, Task<T>> _dataProvider;
        private readonly object _lock = new object();
        private CacheEntry<T> _entry;
        private Task<T> _pendingFetch;

        public AutoTimedCache(Duration ttl, IClock clock, Func<AutoTimedCache<T>, Task<T>> dataProvider)
        {
            _ttl = ttl;
            _clock = clock;
            _dataProvider = dataProvider;
        }

        public Task<T> GetValueAsync()
        {
            lock (_lock)
            {
                if (_entry != null && _entry.IsValid(_clock.GetCurrentInstant()))
                {
                    return Task.FromResult(_entry.Data);
                }
                if (_pendingFetch == null)
                {
                    var fetch = FetchAsync();
                    // A fetch that completed at once has already been stored.
                    if (!fetch.IsCompleted)
                    {
                        _pendingFetch = fetch;
                    }
                    return fetch;
                }
                return _pendingFetch;
            }
        }

        private async Task<T> FetchAsync()
        {
            try
            {
                var value = await _dataProvider(this);
                lock (_lock)
                {
                    _entry = new CacheEntry<T>(value, _clock.GetCurrentInstant(), _ttl);
                }
                return value;
            }
            finally
            {
                lock (_lock)
                {
                    _pendingFetch = null;
                }
            }
        }
    }
}
