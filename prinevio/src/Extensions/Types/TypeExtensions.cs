using System;
using System.Reflection;

namespace prinevio.Sources.Extensions.Types
{
    /// <summary>
    /// Extension for Type
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// IsAssignableFrom(TypeInfo, TypeInfo) Checks if the type of the given object
        /// instance is either the type provided or a sub-type of it.
        /// </summary>
        /// <param name="srcType">Source Type</param>
        /// <param name="targetType">Target Type</param>
        /// <returns>True if the objects are assignable; false otherwise.</returns>
        public static bool IsAssignableFrom(this Type srcType, Type targetType)
        {
            // True when targetType is srcType, derives from it, or implements it if srcType is an
            // interface.
            return srcType.GetTypeInfo().IsAssignableFrom(targetType.GetTypeInfo());
        }

        /// <summary>
        /// IsAssignableFrom() Checks if the type of the given object
        /// instance is either the type provided or a sub-type of it.
        /// </summary>
        /// <typeparam name="T">Target Type</typeparam>
        /// <param name="srcType">Source Type</param>
        /// <returns>True if the objects are assignable; false otherwise.</returns>
        public static bool IsAssignableFrom<T>(this Type srcType)
        {
            // True when T is srcType or derives from it.
            return srcType.IsAssignableFrom(typeof(T));
        }

        /// <summary>
        /// IsSubclassOf(Type) Determines whether the given
        /// type inherits directly from the provided type.
        /// </summary>
        /// <param name="srcType">Source Type</param>
        /// <param name="targetType">Target Type</param>
        /// <returns>True if the objects are assignable; false otherwise</returns>
        public static bool IsSubclassOf(this Type srcType, Type targetType)
        {
            // Checks all ancestors, not only the direct base. It returns false when both types are
            // the same, and it does not check interfaces.
            return srcType.GetTypeInfo().IsSubclassOf(targetType);
        }

        /// <summary>
        /// IsSubclassOf() Determines whether the given
        /// type inherits directly from the provided type.
        /// </summary>
        /// <typeparam name="T">Target Type</typeparam>
        /// <param name="srcType">Source Type</param>
        /// <returns>True if the source type derives from the target type; false otherwise</returns>
        public static bool IsSubclassOf<T>(this Type srcType)
        {
            return srcType.IsSubclassOf(typeof(T));
        }
    }
}
