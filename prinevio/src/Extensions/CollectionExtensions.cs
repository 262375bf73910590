using System.Collections.Generic;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// Extensions for ICollection class
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Add the new item in the list with respect of the wanted sort
        /// </summary>
        /// <param name="list">List</param>
        /// <param name="item">Item</param>
        /// <param name="comparison">Comparison function</param>
        /// <typeparam name="T">Typeof</typeparam>
        public static void AddSorted<T>(this IList<T> list, T item, System.Comparison<T> comparison)
        {
            var i=0;
            // Stops at the first element not less than item, so an item is placed before existing
            // equal items. For example, inserting 3 into [1,3,5] gives index 1. The list must
            // already be sorted by the same comparison.
            for (; i<list.Count && comparison.Invoke(list[i],item)<0; i++){}

            list.Insert(i, item);
        }
    }
}
