using System.Collections.Generic;
using System.Linq;

namespace NormeZo.Net.Extensions
{
    /// <summary>
    /// Combines hash codes of an object's children so equal sequences hash alike.
    /// </summary>
    public static class ObjectHashCodeExtensions
    {
        /// <summary>
        /// Gets the deep hash code.
        /// </summary>
        /// <param name="obj">The parent object.</param>
        /// <param name="fields">child objects creating a deep branch.</param>
        /// <returns>a hash code derived from all objects in the branch.</returns>
        public static int GetDeepHashCode(this object obj, params object[] fields)
        {
            // With no fields given, a sequence of reference-type elements hashes by its elements,
            // anything else by its own GetHashCode.
            if (fields == null || !fields.Any())
            {
                var enumerable = obj as IEnumerable<object>;

                if (enumerable != null)
                {
                    // Fields are actually the object children.( even if IEnumerable<T>)
                    fields = enumerable.Select(x => x).ToArray();
                }
                else
                {
                    // A null obj throws NullReferenceException here.
                    return obj.GetHashCode();
                }
            }

            return GetDeepHashCode(fields);
        }

        private static int GetDeepHashCode(IEnumerable<object> fields)
        {
            if (fields == null)
            {
                return 0;
            }

            // 17 is the seed and 23 is the prime number used.
            unchecked
            {
                const int seed = 17;
                return fields.Aggregate(seed, (current, field) =>
                {
                    // Each child hashes deeply again, so nested sequences are walked recursively;
                    // a null child counts as 0.
                    var fieldHashCode = field != null ? field.GetDeepHashCode() : 0;
                    // For two fields hashing to 1 and 2: (17*23+1)*23+2 = 9018; overflow wraps
                    // silently because of unchecked.
                    return (current * 23) + fieldHashCode;
                });
            }
        }
    }
}
