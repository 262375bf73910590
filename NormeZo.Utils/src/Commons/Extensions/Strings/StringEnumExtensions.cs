/*
 * Parses a string into an enum value case-insensitively, and returns the supplied default for
 * null, empty or unparsable input.
 */
using System;

namespace NormeZo.Utils.Commons.Extensions.Strings
{
	public static class StringEnumExtensions
	{
		public static T ToEnum<T>(this string value, T defaultValue = default(T)) where T : struct
		{
			if (String.IsNullOrEmpty(value))
			{
				return defaultValue;
			}

			return Enum.TryParse(value, true, out T result) ? result : defaultValue;
		}
	}
}
