using System;
using NodaTime;

namespace NormeZo.Cache
{
    /// <summary>
    /// Values kept by key for a limited time. Retrieve throws KeyNotFoundException for a key that
    /// is absent or expired.
    /// </summary>
    public interface ICache
    {
        bool Contains(string key);

        T Retrieve<T>(string key);

        /// <summary>
        /// Stores the value for the cache's own lifetime.
        /// </summary>
        void Store(string key, object data);

        void Store(string key, object data, Duration ttl);

        void Remove(string key);

        void RemoveAll();

        /// <summary>
        /// Removes every entry whose key matches the predicate.
        /// </summary>
        void RemoveAll(Func<string, bool> predicate);
    }
}
