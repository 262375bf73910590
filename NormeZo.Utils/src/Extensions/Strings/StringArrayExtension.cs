using System.Collections.Generic;
using System.Linq;

namespace NormeZo.Utils.Extensions.Strings
{
	public static class StringArrayExtension
	{
		/// <summary>
		/// Concatenates valid elements of the string list
		/// </summary>
		/// <returns>The join.</returns>
		/// <param name="list">List.</param>
		/// <param name="separator">Separator.</param>
		public static string Join(this IEnumerable<string> list, string separator = "")
		{
			// Null, empty and whitespace-only elements are skipped: "a", " ", "b" with "," gives
			// "a,b".
			return string.Join(separator, list.Where(element => !string.IsNullOrWhiteSpace(element)));
		}
	}
}
