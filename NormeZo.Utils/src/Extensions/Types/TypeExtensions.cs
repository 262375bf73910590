/*
 * Exposes Type checks through GetTypeInfo, in plain and generic forms; the generic overloads
 * forward typeof(T) to the Type-taking versions. IsAssignableFrom is true when a targetType value
 * can be stored in a srcType variable.
 */
using System;
using System.Reflection;


namespace NormeZo.Utils.Extensions.Types
{
	public static class TypeExtensions
	{
		public static bool IsAssignableFrom(this Type srcType, Type targetType)
		{
			return srcType.GetTypeInfo().IsAssignableFrom(targetType.GetTypeInfo());
		}

		public static bool IsAssignableFrom<T>(this Type srcType)
		{
			return srcType.IsAssignableFrom(typeof(T));
		}

		public static bool IsSubclassOf(this Type srcType, Type targetType)
		{
			return srcType.GetTypeInfo().IsSubclassOf(targetType);
		}

		public static bool IsSubclassOf<T>(this Type srcType)
		{
			return srcType.IsSubclassOf(typeof(T));
		}


	}
}
