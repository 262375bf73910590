/*
 * Adds the reverse direction, U back to T, beside the inherited To: a subclass supplies From for
 * one value, and the sequence and dictionary overloads mirror those of AbstractConverter. Null
 * inputs give empty results, and unless ignoreNullValues is false, results equal to default(T) are
 * skipped.
 */
using System.Collections.Generic;

namespace NormeZo.Utils.Converters
{
    public abstract class AbstractTwoWayConverter<T, U> : AbstractConverter<T, U>, ITwoWayConverter<T, U> {
        public abstract T From(U source);

        public virtual IEnumerable<T> From(IEnumerable<U> items, bool ignoreNullValues = true)
        {
            List<T> converted = new List<T>();

            if (items != null)
            {
                foreach (var item in items)
                {
                    T convert = From(item);
                    // Comparing with default(T) also skips zero or false results when T is a value
                    // type.
                    if (!Equals(convert, default(T)) || !ignoreNullValues)
                    {
                        converted.Add(convert);
                    }
                }
            }

            return converted;
        }

        public virtual IDictionary<TKey, T> From<TKey>(IDictionary<TKey, U> items, bool ignoreNullValues = true)
        {
            Dictionary<TKey, T> converted = new Dictionary<TKey, T>();

            if (items != null)
            {
                foreach (var item in items)
                {
                    // Only values go through From; each key is carried over unchanged.
                    T convert = From(item.Value);
                    if (!Equals(convert, default(T)) || !ignoreNullValues)
                    {
                        converted.Add(item.Key, convert);
                    }
                }
            }

            return converted;
        }
    }
}
