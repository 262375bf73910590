/*
 * Converts single values of T into U through the abstract To, and builds the sequence and
 * dictionary overloads on top of it, so a subclass only supplies the one-item conversion. Both
 * bulk overloads return a new collection and treat a null input as empty. By default they leave
 * out any result equal to default(U).
 */
using System;
using System.Collections.Generic;

namespace NormeZo.Utils.Converters 
{
    public abstract class AbstractConverter<T, U> : IConverter<T, U> {

        //
        // Converter functions
        //
        public abstract U To(T source);

        public virtual IEnumerable<U> To(IEnumerable<T> items, bool ignoreNullValues = true)
        {
            List<U> converted = new List<U>();

            if(items != null)
            {
                foreach (var item in items)
                {
                    U convert = To(item);
                    // With ignoreNullValues true, a result equal to default(U) is dropped; for a
                    // value type U this also drops genuine zeros, e.g. an int converter returning
                    // 0.
                    if(!Equals(convert, default(U)) || !ignoreNullValues)
                    {
                        converted.Add(convert);
                    }
                }
            }

            return converted;
        }

        public virtual IDictionary<TKey, U> To<TKey>(IDictionary<TKey, T> items, bool ignoreNullValues = true)
        {
            // The result is a plain Dictionary with the default key comparer, whatever comparer
            // the input dictionary used.
            Dictionary<TKey, U> converted = new Dictionary<TKey, U>();

            if (items != null)
            {
                foreach (var item in items)
                {
                    U convert = To(item.Value);
                    if (!Equals(convert, default(U)) || !ignoreNullValues)
                    {
                        converted.Add(item.Key, convert);
                    }
                }
            }

            return converted;
        }
    }

}
