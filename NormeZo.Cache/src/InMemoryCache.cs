using System;
using System.Collections.Generic;
using System.Linq;
using NodaTime;

namespace NormeZo.Cache
{
    /// <summary>
    /// Cache kept in memory: each entry lives for its ttl (the cache's ttl unless given), and at
    /// most maxCacheSize entries are kept; when full, expired entries go first, then the oldest.
    /// </summary>
    public class InMemoryCache : ICache
    {
        private readonly Dictionary<string, ICacheEntry> _entries = new Dictionary<string, ICacheEntry>();
        private readonly object _lock = new object();
        private readonly Duration _ttl;
        private readonly int _maxCacheSize;
        /// <summary>
        /// Fixed to the system clock, so expiry follows real time and cannot be injected here.
        /// </summary>
        private readonly IClock _clock = SystemClock.Instance;

        /// <summary>
        /// maxCacheSize must be at least 1. With 0, storing a new key finds the empty dictionary
        /// full, and First() throws InvalidOperationException.
        /// </summary>
        public InMemoryCache(Duration ttl, int maxCacheSize)
        {
            _ttl = ttl;
            _maxCacheSize = maxCacheSize;
        }

        public bool Contains(string key)
        {
            lock (_lock)
            {
                // Looking up an expired key also removes it.
                return GetValidEntry(key) != null;
            }
        }

        public T Retrieve<T>(string key)
        {
            lock (_lock)
            {
                var entry = GetValidEntry(key);
                if (entry == null)
                {
                    throw new KeyNotFoundException();
                }
                return entry.GetData<T>();
            }
        }

        public void Store(string key, object data)
        {
            Store(key, data, _ttl);
        }

        public void Store(string key, object data, Duration ttl)
        {
            lock (_lock)
            {
                var now = _clock.GetCurrentInstant();
                // Replacing an existing key never evicts. Only a new key stored at the limit does.
                if (!_entries.ContainsKey(key) && _entries.Count >= _maxCacheSize)
                {
                    // ToList copies the keys first, since the dictionary can't change while it is
                    // being enumerated.
                    foreach (var expiredKey in _entries.Where(e => !e.Value.IsValid(now)).Select(e => e.Key).ToList())
                    {
                        _entries.Remove(expiredKey);
                    }
                    if (_entries.Count >= _maxCacheSize)
                    {
                        // The oldest Creation goes. Entries created at the same instant are taken
                        // in enumeration order.
                        _entries.Remove(_entries.OrderBy(e => e.Value.Creation).First().Key);
                    }
                }
                // Overwriting a key resets its Creation to now.
                _entries[key] = new CacheEntry(data, now, ttl);
            }
        }

        public void Remove(string key)
        {
            lock (_lock)
            {
                _entries.Remove(key);
            }
        }

        public void RemoveAll()
        {
            lock (_lock)
            {
                _entries.Clear();
            }
        }

        public void RemoveAll(Func<string, bool> predicate)
        {
            lock (_lock)
            {
                // Keys are copied before removal for the same enumeration reason as in Store.
                foreach (var key in _entries.Keys.Where(predicate).ToList())
                {
                    _entries.Remove(key);
                }
            }
        }

        /// <summary>
        /// An expired entry is dropped when it is looked up.
        /// </summary>
        private ICacheEntry GetValidEntry(string key)
        {
            ICacheEntry entry;
            if (!_entries.TryGetValue(key, out entry))
            {
                return null;
            }
            if (!entry.IsValid(_clock.GetCurrentInstant()))
            {
                _entries.Remove(key);
                return null;
            }
            return entry;
        }
    }
}
