/*
 * Copies a list item by item: items implementing IClonable<T> are added as their Clone result, all
 * others as the same value; a null list returns null.
 */
using System.Collections.Generic;
namespace NormeZo.Utils.Clonables

{
    public static class Clonable
    {
        public static List<T> CloneList<T>(List<T> obj)
        {
            if (obj == null) return null;

            var clone = new List<T>();

            foreach (var i in obj)
            {
                if(i is IClonable<T>)
                {
                    clone.Add(((IClonable<T>)i).Clone());
                }
                else
                {
                    clone.Add(i);
                }
            }   
            return clone;
        }
    }
}
