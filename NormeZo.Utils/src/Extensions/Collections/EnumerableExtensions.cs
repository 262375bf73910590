using System.Collections.Generic;
using System.Linq;

namespace NormeZo.Utils.Extensions.Collections
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Checks that every listed item is present. Order and count are not checked.
        /// </summary>
        public static bool Contains<T>(this IEnumerable<T> source, T item1, T item2, params T[] otherItems)
        {
            return source.Contains(otherItems.Prepend(item2).Prepend(item1));
        }

        public static bool Contains<T>(this IEnumerable<T> source, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                // Each item scans source again, which is O(n*m), and source is enumerated
                // repeatedly, so it should be re-enumerable.
                if (!source.Contains(item))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool ContainsExactly<T>(this IEnumerable<T> source, params T[] targets)
        {
            return source.ContainsExactly((IEnumerable<T>)targets);
        }

        /// <summary>
        /// Order-sensitive equality of both sequences, element by element, with equal lengths
        /// required.
        /// </summary>
        public static bool ContainsExactly<T>(this IEnumerable<T> source, IEnumerable<T> targets)
        {
            var src = source.ToList();
            var trg = targets.ToList();

            if (src.Count != trg.Count)
            {
                return false;
            }

            for (int i = 0; i < src.Count; i++)
            {
                // A null element in source throws here.
                if (!src[i].Equals(trg[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public static void ForEach<T>(this IEnumerable<T> source, System.Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }

        /// <summary>
        /// Appends <paramref name="element"/> to the end of <paramref name="source"/>.
        /// </summary>
        /// <typeparam name="T">The type of elements contained in <paramref name="source"/>.</typeparam>
        /// <param name="source">The <see cref="IEnumerable{T}"/> to append <paramref name="element"/> to.</param>
        /// <param name="element">The element to append to the end of <paramref name="source"/>.</param>
        /// <returns>A new, lazily evaluated, <see cref="IEnumerable{T}"/> that contains the end result of appending <paramref name="element"/> to <paramref name="source"/>.</returns>
        public static IEnumerable<T> Append<T>(this IEnumerable<T> source, T element)
        {
            foreach (var current in source)
            {
                yield return current;
            }

            yield return element;
            yield break;
        }

        /// <summary>
        /// Prepends <paramref name="element"/> to the beginning of <paramref name="source"/>.
        /// </summary>
        /// <typeparam name="T">The type of elements contained in <paramref name="source"/>.</typeparam>
        /// <param name="source">The <see cref="IEnumerable{T}"/> to prepend <paramref name="element"/> to.</param>
        /// <param name="element">The element to prepend to the beginning of <paramref name="source"/>.</param>
        /// <returns>A new, lazily evaluated, <see cref="IEnumerable{T}"/> that contains the end result of prepending <paramref name="element"/> to <paramref name="source"/>.</returns>
        public static IEnumerable<T> Prepend<T>(this IEnumerable<T> source, T element)
        {
            yield return element;
            foreach (var current in source)
            {
                yield return current;
            }
            yield break;
        }

        /// <summary>
        /// Attempt to take the first count items from an <see cref="IEnumerable{T}"/>
        /// </summary>
        /// <typeparam name="T">Generic Type parameter of collection</typeparam>
        /// <param name="source">The source IEnumerable{T}</param>
        /// <param name="count">The maximum number of items to take</param>
        /// <param name="result">An enumerable collection</param>
        /// <returns>True if at least one item was taken</returns>
        public static bool TryTake<T>(this IEnumerable<T> source, int count, out IEnumerable<T> result)
        {
            // ToList takes the items eagerly, so later changes to source do not affect result.
            result = source.Take(count).ToList();
            return result.Any();
        }

    }
}
