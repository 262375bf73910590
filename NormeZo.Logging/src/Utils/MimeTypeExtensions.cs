using System.Collections.Generic;

namespace NormeZo.Logging.Utils
{
	public static class MimeTypeExtensions
	{
		static readonly IDictionary<string, string> Extensions = new Dictionary<string, string>
		{
			{ "text/plain", ".txt" },
		};

		/// <summary>
		/// File extension (with its dot) for a MIME type, or null when none is known.
		/// </summary>
		public static string GetExtension(this string mimeType)
		{
			return mimeType != null && Extensions.TryGetValue(mimeType, out var extension) ? extension : null;
		}
	}
}
