/*
 * Builds a new List from inline params values with LINQ ToList.
 */
using System.Collections.Generic;
using System.Linq;

namespace NormeZo.Utils
{
	public static class Arrays
	{
		public static List<T> AsList<T>(params T[] items)
		{
			return items.ToList();
		}
	}
}
