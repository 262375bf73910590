/*
 * Memoizes values per string key in an ICache and calls the caller's provider only on a miss.
 * Async results are cached as the Task itself. A cached task that ended canceled or faulted is
 * removed and recomputed on the next lookup. Every cache assigned to any instance is tracked in a
 * static list of weak references, so InvalidateAllServicesCaches can clear them all at once.
 */
using NodaTime;
using NormeZo.Cache;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace prinevio.Sources.Services
{
    public class CachedService
    {
        private static List<WeakReference<ICache>> s_allCaches = new List<WeakReference<ICache>>();
        private ICache _cache;
        public ICache Cache
        {
            get { return _cache; }
            set
            {
                if (_cache != value)
                {
                    _cache = value;
                    // Each distinct assignment adds an entry. Caches that were garbage-collected
                    // are later skipped because TryGetTarget fails.
                    s_allCaches.Add(new WeakReference<ICache>(value));
                }
            }
        }

        public CachedService()
        {

        }

        public CachedService(ICache cache)
        {
            Cache = cache;
        }

        public virtual Task<TResult> ResolveAsyncCache<TResult>(string cacheKey, Func<Task<TResult>> getTask, Duration ttl = default(Duration))
        {
            // T here is Task<TResult>. Once the first caller has stored the task, later callers
            // get that same task instead of starting the work again.
            return ResolveCache(cacheKey, getTask, ttl);
        }

        public virtual T ResolveCache<T>(string cacheKey, Func<T> valueProvider, Duration ttl = default(Duration))
        {
            T oldValue = default(T);
            bool keyNotInCache = true;
            try
            {
                if (Cache.Contains(cacheKey))
                {
                    oldValue = Cache.Retrieve<T>(cacheKey);
                    if (oldValue is Task task && (task.IsCanceled || task.IsFaulted))
                    {
                        Cache.Remove(cacheKey);
                        keyNotInCache = true;
                    }
                    else
                    {
                        keyNotInCache = false;
                    }
                }
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                // this exception should not crash app
            }
            // A KeyNotFoundException thrown by the cache also leaves this true, so the value is
            // recomputed.
            if (keyNotInCache)
            {
                T newValue = valueProvider();
                // default(Duration) is zero, so a zero ttl stores without an expiry argument and
                // leaves expiry to the cache.
                if (ttl != default(Duration))
                {
                    Cache.Store(cacheKey, newValue, ttl);
                }
                else
                {
                    Cache.Store(cacheKey, newValue);
                }
                // oldValue is default(T) for a plain miss, or the evicted canceled or faulted
                // task.
                this.OnCacheChanged(cacheKey, oldValue, newValue);
                oldValue = newValue;
            }
            return oldValue;
        }

        public virtual void Invalidate(Func<string, bool> predicate)
        {
            Cache.RemoveAll(predicate);
        }

        public virtual void InvalidateKeysWithPrefix(string prefix)
        {
            Cache.RemoveAll(k => k.StartsWith(prefix));
        }

        public virtual void OnCacheChanged(string key, object oldValue, object newValue)
        {

        }

        public static void InvalidateAllServicesCaches()
        {
            s_allCaches.ForEach(cacheRef =>
            {
                if (cacheRef.TryGetTarget(out ICache cache))
                {
                    cache.RemoveAll();
                }
            });
        }
    }
}
