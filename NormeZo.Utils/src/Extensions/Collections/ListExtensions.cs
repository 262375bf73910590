using System;
using System.Collections.Generic;
using System.Linq;

namespace NormeZo.Utils.Extensions.Collections
{
    public static class ListExtensions
    {
        /// <summary>
        /// IList slice method.
        /// </summary>
        /// <typeparam name="T">List type</typeparam>
        /// <param name="source">The source IList.</param>
        /// <param name="startIndex">The starting index from where to retrieve sublist from, 0 being the first item.</param>
        /// <returns>IList</returns>
        public static IList<T> Slice<T>(this IList<T> source, int startIndex)
        {
            var list = new List<T>();
            list.AddRange(source.Skip(startIndex));
            return list;
        }

        /// <summary>
        /// IList slice method.
        /// </summary>
        /// <typeparam name="T">List type</typeparam>
        /// <param name="source">The source IList.</param>
        /// <param name="startIndex">The starting index from where to retrieve sublist from, 0 being the first item.</param>
        /// <param name="count">How many items will sublist contain.</param>
        /// <returns>IList</returns>
        public static IList<T> Slice<T>(this IList<T> source, int startIndex, int count)
        {
            // A negative count is measured from the end of the list. For 10 items with count -2,
            // the slice ends before index 8, so Take(8 - startIndex) is used.
            var list = new List<T>();

            if (count >= 0)
            {
                list.AddRange(source.Skip(startIndex).Take(count));
            } else
            {
                int endIndex = source.Count + count;

                list.AddRange(source.Skip(startIndex).Take(endIndex - startIndex));
            }

            return list;
        }

        /// <summary> 
        /// IList slice method.
        /// </summary>
        /// <typeparam name="T">List type</typeparam>
        /// <param name="source">The source IList.</param>
        /// <param name="startPredicate">Start index subtring from list will be started when startPredicate is true</param>
        /// <param name="endPredicate">End index subtring from list will be ended when endPredicate is true</param>
        /// <returns>IList</returns>
        public static IList<T> Slice<T>(this IList<T> source, System.Func<T, bool> startPredicate, System.Func<T, bool> endPredicate)
        {
            var startIndex = -1;
            var endIndex = -1;

            var list = new List<T>();

            for (var i = 0; i < source.Count; i++)
            {
                if (startPredicate(source[i]))
                {
                    startIndex = i;
                    break;
                }
            }
            if (startIndex < 0)
            {
                return list;
            }

            for (var i = startIndex; i < source.Count; i++)
            {
                list.Add(source[i]);

                if (endPredicate(source[i]))
                {
                    endIndex = i;
                    break;
                }
            }

            if (endIndex < 0)
            {
                // When no end match is found, nothing is returned rather than a partial slice.
                list.Clear();
            }

            return list;
        }

        /// <summary>
        /// IList slice method.
        /// </summary>
        /// <typeparam name="T">List type</typeparam>
        /// <param name="source">The source IList.</param>
        /// <param name="startPredicate">Start index where the startPredicate is true.</param>
        /// <returns>IList</returns>
        public static IList<T> Slice<T>(this IList<T> source, System.Func<T, bool> startPredicate)
        {
            var startIndex = -1;

            var list = new List<T>();

            for (var i = 0; i < source.Count; i++)
            {
                if (startPredicate(source[i]))
                {
                    startIndex = i;
                    break;
                }
            }
            if (startIndex < 0)
            {
                return list;
            }

            for (var i = startIndex; i < source.Count; i++)
            {
                list.Add(source[i]);
            }            

            return list;
        }

        /// <summary>
        /// IList slice method.
        /// </summary>
        /// <typeparam name="T">List type</typeparam>
        /// <param name="source">The source IList.</param>
        /// <param name="startPredicate">Iteration from startPredicate being true or source.start if default.</param>
        /// <param name="count">How many items will sublist contain.</param>
        /// <returns>IList</returns>
        public static IList<T> Slice<T>(this IList<T> source, System.Func<T, bool> startPredicate, int count)
        {
            var startIndex = -1;

            var list = new List<T>();

            for (var i = 0; i < source.Count; i++)
            {
                if (startPredicate(source[i]))
                {
                    startIndex = i;
                    break;
                }
            }
            if (startIndex < 0)
            {
                return list;
            }

            // n counts the items added plus one. A count of 0 or 1 still yields the start item,
            // because the check comes after the add.
            int n = 1;
            for (var i = startIndex; i < source.Count; i++)
            {
                list.Add(source[i]);

                n++;
                if (n > count)
                {
                    break;
                }
            }           

            return list;
        }

    }
}
