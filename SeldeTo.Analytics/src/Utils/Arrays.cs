/*
 * Extension that copies an array's elements, in order, into a new List. A null array throws when
 * the loop starts.
 */
using System.Collections.Generic;

namespace SeldeTo.Analytics.Utils
{
    public static class Arrays
    {
        public static List<T> AsList<T>(this T[] args)
        {
            var list = new List<T>();
            foreach (var value in args)
            {
                list.Add(value);
            }
            return list;
        }
    }
}
