/*
 * Adds the reverse direction, from U back to T, to the one-way converter contract, with the same
 * sequence and dictionary overloads and null-skipping default.
 */
using System.Collections.Generic;

namespace NormeZo.Utils.Converters
{
    public interface ITwoWayConverter<T, U>: IConverter<T, U>
    {
        T From(U source);
        IEnumerable<T> From(IEnumerable<U> items, bool ignoreNullValues = true);
        IDictionary<TKey, T> From<TKey>(IDictionary<TKey, U> items, bool ignoreNullValues = true);
    }
}
