using Xamarin.Forms;

namespace prinevio.Sources.Extensions
{
    /// <summary>
    /// Extensions for FormattedString class
    /// </summary>
    public static class FormattedStringExtensions
    {
        /// <summary>
        /// Indicates whether the passed FormattedString is null, empty or has only empty spans
        /// </summary>
        /// <param name="str">FormattedString to inspect</param>
        /// <returns>False if FormattedString has values inside one of it's spans, True if not or is empty</returns>
        public static bool IsNullOrEmpty(this FormattedString str)
        {
            // Null, null spans and zero spans all count as empty.
            if (str?.Spans == null || str.Spans.Count == 0)
                return true;

            // Whitespace-only text counts as content, since only null or empty text is skipped.
            foreach (var span in str.Spans)
                if (!string.IsNullOrEmpty(span.Text))
                    return false;

            return true;
        }
    }
}
