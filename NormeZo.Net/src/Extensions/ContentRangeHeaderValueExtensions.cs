/*
 * Null-tolerant checks on a parsed Content-Range value. Each reports whether one of its three
 * optional numeric parts is present and not negative, and a null value yields false.
 */
using System.Net.Http.Headers;

namespace NormeZo.Net.Extensions
{
	public static class ContentRangeHeaderValueExtensions
	{
		public static bool HasValidFrom(this ContentRangeHeaderValue contentRange)
		{
			// A null argument returns false rather than throwing, so the null that
			// ContentRangeHeaderParser.Parse returns for an unrecognised header can be tested
			// directly.
			return contentRange != null && contentRange.From.HasValue && contentRange.From.Value >= 0;
		}

		public static bool HasValidTo(this ContentRangeHeaderValue contentRange)
		{
			return contentRange != null && contentRange.To.HasValue && contentRange.To.Value >= 0;
		}
		
		public static bool HasValidLength(this ContentRangeHeaderValue contentRange)
		{
			return contentRange != null && contentRange.Length.HasValue && contentRange.Length.Value >= 0;
		}
	}
}
