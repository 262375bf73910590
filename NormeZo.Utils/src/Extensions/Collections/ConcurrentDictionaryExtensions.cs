/*
 * Stores values as Lazy<TValue> so that when several threads race on GetOrAdd for one key, only
 * the stored Lazy runs its factory, once, and every caller reads that same result.
 */
using System;
using System.Collections.Concurrent;

namespace NormeZo.Utils.Extensions.Collections
{
    public static class ConcurrentDictionaryExtensions
    {
        public static TValue GetOrAdd<TKey, TValue>(this ConcurrentDictionary<TKey, Lazy<TValue>> dictionary, TKey key, Func<TKey, TValue> valueFactory)
        {
            return dictionary.GetOrAdd(key, k => new Lazy<TValue>(() => valueFactory(k))).Value;
        }

        public static bool TryRemove<TKey, TValue>(this ConcurrentDictionary<TKey, Lazy<TValue>> dictionary, TKey key, out TValue removedValue)
        {
            removedValue = default(TValue);
            bool result = dictionary.TryRemove(key, out Lazy<TValue> ret);
            if (result)
            {
                // Reading Value runs the factory if no caller has yet, so removal can itself
                // trigger the work.
                removedValue = ret.Value;
            }
            return result;
        }
    }
}
