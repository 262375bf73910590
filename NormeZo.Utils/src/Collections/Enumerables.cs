using System.Collections.Generic;

namespace NormeZo.Utils.Collections
{
    /// <summary>
    /// Provides utility operations for <see cref="IEnumerable{T}"/> instances.
    /// </summary>
    public static class Enumerables
    {
        /// <summary>
        /// Gets a value indicating if <see cref="IEnumerable{T}"/> is null or empty.
        /// </summary>
        /// <typeparam name="T">Container type.</typeparam>
        /// <param name="enumerable">IEnumerable object.</param>
        /// <returns><c>true</c>, if the input array is null, or empty; otherwise, <c>false</c>.</returns>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
        {
            // Any enumerates at most one element, so lazy sequences are not fully walked. A lazy
            // sequence may still be enumerated again later.
            return enumerable == null || !System.Linq.Enumerable.Any(enumerable);
        }
        
        /// <summary>
        /// Returns a collection consisting of both <code>item1</code> and the contents of <code>otherItems</code>
        /// </summary>
        /// <returns>The collection consisting of both <code>item1</code> and the contents of <code>otherItems</code></returns>
        /// <param name="item1">The first item.</param>
        /// <param name="otherItems">Other items.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public static IEnumerable<T> Of<T>(T item1, params T[] otherItems)
        {
            // The result is an iterator, so nothing is yielded until it is enumerated. item1 is
            // always first, even if it is null.
            yield return item1;

            // A null params array, from passing null explicitly, yields item1 alone.
            if (otherItems != null && otherItems.Length != 0) {
                foreach (T item in otherItems) {
                    yield return item;
                }
            }
        }
    }
}
