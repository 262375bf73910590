using System.Text;

namespace NormeZo.Utils.Extensions.Strings
{
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// Appends the specified text in the string builder, prefixed with the specified separator
        /// </summary>
        /// <returns>The with separator.</returns>
        /// <param name="builder">Builder.</param>
        /// <param name="text">Text.</param>
        /// <param name="separator">Separator.</param>
        /// <param name="ignoreSeparatorIfEmpty">When true, if text parameter is an empty string, then separator will not be appended</param>
        public static StringBuilder AppendWithSeparator(this StringBuilder builder, string text, string separator, bool ignoreSeparatorIfEmpty = false)
        {
            // No separator goes into an empty builder, so the first item is never prefixed. With
            // ignoreSeparatorIfEmpty, a null or empty text adds nothing: "a" then "b" with ", "
            // gives "a, b".
            if (builder.Length > 0 && !(string.IsNullOrEmpty(text) && ignoreSeparatorIfEmpty))
            {
                builder.Append(separator);
            }

            builder.Append(text);
            return builder;
        }

        /// <summary>
        /// Appends the specified text in the string builder, prefixed with a new line
        /// </summary>
        /// <returns>The new line.</returns>
        /// <param name="builder">Builder.</param>
        /// <param name="text">Text.</param>
        /// <param name="ignoreNewLineIfEmpty">When true, if text parameter is an empty string, then new line will not be appended</param>
        public static StringBuilder AppendNewLine(this StringBuilder builder, string text, bool ignoreNewLineIfEmpty = false)
        {
            // Same rule with a line break. AppendLine adds Environment.NewLine before the text,
            // never before the first item.
            if (builder.Length > 0 && !(string.IsNullOrEmpty(text) && ignoreNewLineIfEmpty))
            {
                builder.AppendLine();
            }

            builder.Append(text);
            return builder;
        }
    }
}
