using Xamarin.Forms;

namespace NormeZo.Extensions.Forms.ResourceDictionaries
{
	/// <summary>
	/// Resource dictioanry extension.
	/// </summary>
	public static class ResourceDictionaryExtension
	{
		/// <summary>
		/// Merges the with.
		/// </summary>
		/// <param name="source">Source.</param>
		/// <param name="target">Target.</param>
		/// <exception cref="KeyAlreadyDefinedException"></exception>
		public static void MergeWith(this ResourceDictionary source, ResourceDictionary target)
		{
			foreach (var entry in target)
			{
				var key = entry.Key;

				// The first duplicate key stops the copy, but entries already added stay in
				// source, so a failed merge leaves it partly filled.
				if (source.ContainsKey(key))
				{
					throw new KeyAlreadyDefinedException(key);
				}

				source.Add(key, entry.Value);
			}
		}
	}
}
