/*
 * Contract for converting T to U, for one value or for whole sequences and dictionaries with keys
 * of any type, skipping nulls by default.
 */
using System.Collections.Generic;

namespace NormeZo.Utils.Converters
{
    public interface IConverter<T, U>
    {
        U To(T source);
        IEnumerable<U> To(IEnumerable<T> items, bool ignoreNullValues = true);
        IDictionary<TKey, U> To<TKey>(IDictionary<TKey, T> items, bool ignoreNullValues = true);
    }
}
