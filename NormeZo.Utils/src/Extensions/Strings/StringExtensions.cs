using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NormeZo.Normalization;

namespace NormeZo.Utils.Extensions.Strings
{
    public static class StringExtensions
    {
        /// <summary>
        /// Convert a string to decimal
        /// the fr-FR culture is used for thousand separator and point character is converted to comma
        /// </summary>
        /// <returns>decimal value</returns>
/// <param name="s">the string to convert to decimal</param>
/// <param name="defaultValue">default value to return when conversion is failed</param>
        public static decimal ToDecimal(this string s, decimal defaultValue = default(decimal))
        {
            if (string.IsNullOrEmpty(s))
            {
                return defaultValue;
            }

            decimal value;
            // Dots become commas, so "1.5" and "1,5" both parse as 1.5 under the fr-FR comma
            // decimal separator.
            return decimal.TryParse(s.Replace('.', ','), NumberStyles.Number, new CultureInfo("fr-FR"), out value) ? value : defaultValue;
        }

        /// <summary>
        /// Converts a string to a boolean
        /// "1", "true", "yes" and "o" are converted to true, the comparison being case insensitive for the text values
        /// otherwise, false is returned
        /// </summary>
        /// <returns>boolean value</returns>
        /// <param name="s">the string to convert to boolean</param>
        public static bool AsBool(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }

            var lows = s.ToLower();
            // "1" is checked on the raw string. The words use current-culture ToLower, so "TRUE"
            // and "Yes" give true.
            return s == "1" || lows == "true" || lows == "yes" || lows == "o";
        }

        public static string CapitalizeFirst(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            var chars = s.ToCharArray();
            // Only the first char changes and the rest is left as is, unlike CapitalizeWords.
            chars[0] = char.ToUpper(chars[0]);
            return new string(chars);
        }

        public static string MinimizeFirst(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }
            var chars = s.ToCharArray();
            chars[0] = char.ToLower(chars[0]);
            return new string(chars);
        }

        /// <summary>
        /// Will uppercase string first character and every character preceded by whitespace or '
        /// and lowercase every non first character if it's not preceded by whitespace
        /// For instance, "A STRING with'Somme awkward CAPITALization" becomes "A String With'Somme Awkward Capitalization"
        /// </summary>
        /// <param name="s">the string to capitalize words</param>
        /// <returns>string with capitalized words if any</returns>
        public static string CapitalizeWords(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            var builder = new StringBuilder(s);
            builder[0] = char.ToUpper(builder[0]);

            // A word starts after whitespace or an apostrophe, and every other letter is lowered,
            // so "McDonald" becomes "Mcdonald".
            for (var i = 1; i < builder.Length; ++i)
            {
                // Every word starts with a Capitalized letter
                if (char.IsWhiteSpace(builder[i - 1]) || (builder[i - 1] == '\''))
                {
                    builder[i] = char.ToUpper(builder[i]);
                }
                else
                {
                    // Next other letters should lowercases
                    builder[i] = char.ToLower(builder[i]);
                }

            }
            return builder.ToString();
        }

        /// <summary>
        /// Any char outside ASCII letters, digits and whitespace, accented letters included,
        /// becomes a space, and runs then collapse: "é-a" gives " a", with no trim.
        /// </summary>
        public static string RemoveAnySpecialCharacters(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            // Remove any special characters
            s = Regex.Replace(s, @"[^a-zA-Z0-9\s]", " ");

            // Remove double spaces
            s = RemoveInnerSpaces(s);

            return s;
        }

        public static string RemoveInnerSpaces(this string s)
        {
            // Two or more whitespace chars, tabs and newlines included, collapse into one space. A
            // single tab stays.
            return string.IsNullOrEmpty(s) ? s : Regex.Replace(s, @"\s{2,}", " ");
        }

        public static string Append(this string s1, string s2, string separator = "", bool ignoreSeparatorWithEmpty = false)
        {
            if (s1 != null && s2 != null)
            {
                // With ignoreSeparatorWithEmpty, an empty side drops the separator: "a".Append("",
                // ", ", true) gives "a". A null on either side returns s1 unchanged.
                var sep = ignoreSeparatorWithEmpty && ((s1.Any() == false) || (s2.Any() == false)) ? String.Empty : separator ?? String.Empty;
                s1 = string.Join(sep, s1, s2);
            }
            return s1;
        }

        public static bool StartsWithVowel(this string text)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return false;
            }

            var vowels = new[] { 'a', 'e', 'i', 'o', 'u', 'y' };
            // The text is lowered and passed through NormalizeWithoutDiacritics before its first
            // char is checked. 'y' counts as a vowel.
            var firstLetter = text.ToLower().NormalizeWithoutDiacritics()[0];

            return vowels.Contains(firstLetter);
        }
    }
}
