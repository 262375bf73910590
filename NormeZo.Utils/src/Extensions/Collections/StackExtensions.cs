/*
 * Provides helpers for Stack<T> that pop several items by a condition or a count, and that peek by
 * depth. Returned lists are in pop order, top of stack first, and the index overloads count from
 * the top, with 0 meaning the item Peek returns.
 */
using System;
using System.Collections.Generic;

namespace NormeZo.Utils.Extensions.Collections
{
    public static class StackExtensions
    {
        public static IList<T> PopWhile<T>(this Stack<T> stack, Func<T, bool> predicate)
        {
            List<T> result = new List<T>();

            while (stack.Count > 0)
            {
                // Popping stops at the first item that fails predicate, even if items below it
                // would pass; e.g. a stack holding 5, 4, 9 from the top with x < 6 pops 5 and 4.
                if (predicate(stack.Peek()))
                {
                    result.Add(stack.Pop());
                }
                else
                {
                    return result;
                }
            }

            return result;
        }

        public static IList<T> PopCount<T>(this Stack<T> stack, int count)
        {
            List<T> result = new List<T>();

            // Capping by Count means that asking for more items than the stack holds just empties
            // it; a negative count gives an empty list.
            int times = Math.Min(stack.Count, count);
            for (int i = 0; i < times; i++)
            {
                result.Add(stack.Pop());
            }

            return result;
        }

        public static T PeekOrDefault<T>(this Stack<T> stack)
        {
            if (stack.Count > 0)
            {
                return stack.Peek();
            }

            return default(T);
        }

        public static T Peek<T>(this Stack<T> stack, int index)
        {
            // The whole stack is copied into a list on each call, top first; an index outside 0 to
            // Count-1 throws from the list indexer.
            return new List<T>(stack)[index];
        }

        public static T PeekOrDefault<T>(this Stack<T> stack, int index)
        {
            // A negative index passes this check and then throws from the list indexer.
            if (stack.Count > index)
            {
                return new List<T>(stack)[index];
            }

            return default(T);
        }
    }
}
