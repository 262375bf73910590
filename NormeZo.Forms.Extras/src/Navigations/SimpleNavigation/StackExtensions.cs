/*
 * Returns a new stack with an item placed just below a given existing item, leaving the input
 * stack unchanged.
 */
using System.Collections.Generic;
using System.Linq;

namespace NormeZo.Forms.Extras.Navigations.SimpleNavigation
{
    public static class StackExtensions
    {
        public static Stack<T> InsertBefore<T>(this Stack<T> stack, T objectToInsert, T objectBefore) {
            var list = new List<T>();

            // Enumeration runs from the top, so adding after the match puts the new item under it.
            // For example, C, B, A with C on top and X inserted before B gives the list C, B, X,
            // A, which is reversed to A, X, B, C, leaving C on top. Every equal match gets a copy,
            // and nothing is added when there is no match.
            foreach (var obj in stack) {
                list.Add(obj);
                if (Equals(obj, objectBefore)) {
                    list.Add(objectToInsert);
                }
            }
            // Reversing puts the bottom item first, because the Stack<T> constructor pushes items
            // in list order.
            list.Reverse();
            return new Stack<T>(list);
        }
    }
}
