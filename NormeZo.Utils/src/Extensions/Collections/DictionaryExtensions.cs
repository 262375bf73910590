/*
 * Provides extension helpers for IDictionary and IReadOnlyDictionary: reversing keys and values,
 * merging and bulk-adding, guarded set and get calls that report success as a bool, and collecting
 * values for a list of keys. Reversal and merge build new Dictionary instances, while AddAll and
 * TrySetValue change the dictionary they are called on.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace NormeZo.Utils.Extensions.Collections
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// If the dictionary VALUES are repeated, only the first key of each value is kept.
        /// </summary>
        public static IDictionary<TValue, TKey> ReverseDictionary<TKey, TValue>(this IDictionary<TKey, TValue> source) {
            Dictionary<TValue, TKey> dictionary = new Dictionary<TValue, TKey>();

            // The key kept for a repeated value depends on the enumeration order of source, e.g.
            // {a:1, b:1, c:2} read in that order gives {1:a, 2:c}. A null value in source makes
            // ContainsKey throw ArgumentNullException.
            foreach (var entry in source) {
                if (!dictionary.ContainsKey(entry.Value)) {
                    dictionary.Add(entry.Value, entry.Key);
                }
            }

            return dictionary;
        }

        /// <summary>
        /// If the dictionary VALUES are repeated, only the first key of each value is kept.
        /// </summary>
        public static IReadOnlyDictionary<TValue, TKey> ReverseReadOnlyDictionary<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> source) {
            Dictionary<TValue, TKey> dictionary = new Dictionary<TValue, TKey>();

            foreach (var entry in source) {
                if (!dictionary.ContainsKey(entry.Value)) {
                    dictionary.Add(entry.Value, entry.Key);
                }
            }

            return dictionary.ToReadOnly();
        }

        public static IReadOnlyDictionary<TKey, TValue> ToReadOnly<TKey, TValue>(this IDictionary<TKey, TValue> source)
        {
            // ReadOnlyDictionary wraps source without copying it, so later changes to source show
            // through the returned view.
            return new ReadOnlyDictionary<TKey, TValue>(source);
        }

        public static IDictionary<TKey, TValue> MergeWith<TKey, TValue>(this IDictionary<TKey, TValue> source, IDictionary<TKey, TValue> other)
        {
            var merged = new Dictionary<TKey, TValue>();

            foreach (var entry in source.ToList())
            {
                merged[entry.Key] = entry.Value;
            }
            // Entries of other are written last, so on a shared key its value wins: {a:1} merged
            // with {a:2, b:3} gives {a:2, b:3}. Neither input is modified.
            foreach (var entry in other.ToList())
            {
                merged[entry.Key] = entry.Value;
            }

            return merged;
        }

        public static void AddAll<TKey, TValue>(this IDictionary<TKey, TValue> source, IDictionary<TKey, TValue> other)
        {
            source.AddAll(other.ToList());
        }

        public static void AddAll<TKey, TValue>(this IDictionary<TKey, TValue> source, IEnumerable<KeyValuePair<TKey, TValue>> other)
        {
            foreach (var entry in other)
            {
                // The indexer overwrites existing keys where Add would throw, so duplicates in
                // other end with their last value.
                source[entry.Key] = entry.Value;
            }
        }

        /// <summary>
        /// Producing and storing the value share one try block, so an exception from valueProvider
        /// or from the indexer, such as a null key, is swallowed and reported as false.
        /// </summary>
        public static bool TrySetValue<K, V>(this IDictionary<K, V> dictionary, K key, Func<V> valueProvider)
        {
            try
            {
                dictionary[key] = valueProvider();
                return true;
            }
            catch
            {
                return false;
            }

        }

        public static bool TryGetValue<K, V>(this IDictionary<K, V> dictionary, K key, Action<V> action)
        {
            // Inside this class a call with an out argument binds to the dictionary's own
            // TryGetValue, not to this Action overload.
            if (dictionary.TryGetValue(key, out V value))
            {
                action(value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// This is the IReadOnlyDictionary counterpart. An exception thrown by action propagates
        /// after a successful lookup.
        /// </summary>
        public static bool TryGetReadOnlyValue<K, V>(this IReadOnlyDictionary<K, V> dictionary, K key, Action<V> action)
        {
            if (dictionary.TryGetValue(key, out V value))
            {
                action(value);
                return true;
            }
            return false;
        }

        public static bool TryGetValues<K, V>(this IDictionary<K, V> dictionary, IEnumerable<K> keys, out IEnumerable<V> values, bool ignoreMissingValues = true)
        {
            // values is lazy: the keys are looked up only when values is enumerated. Any()
            // enumerates just up to the first result, and each later enumeration by the caller
            // repeats the lookups. With ignoreMissingValues false, a missing key yields
            // default(V), so the result is true whenever keys is non-empty.
            values = dictionary.GetExistingValues(keys, ignoreMissingValues);
            return values.Any();
        }

        private static System.Collections.Generic.IEnumerable<V> GetExistingValues<K, V>(this System.Collections.Generic.IDictionary<K, V> dictionary, System.Collections.Generic.IEnumerable<K> keys, bool ignoreMissingValues)
        {
            // same as "foreach(var key in keys)" but catching the IEnumerator
            System.Collections.Generic.IEnumerator<K> keyEnumerator = keys.GetEnumerator();
            // The explicit enumerator and finally block make sure the keys enumerator is disposed
            // even when the consumer stops early, as Any() does.
            try
            {
                // enumerate all keys
                while (keyEnumerator.MoveNext())
                {
                    K key = keyEnumerator.Current;
                    // try to get the key and yield return if possible
                    V value;
                    if (dictionary.TryGetValue(key, out value))
                    {
                        yield return value;
                    }
                    else if (!ignoreMissingValues)
                    {
                        yield return default(V);
                    }
                }
            }
            finally
            {
                if (keyEnumerator != null)
                {
                    keyEnumerator.Dispose();
                }
            }
        }
    }
}
