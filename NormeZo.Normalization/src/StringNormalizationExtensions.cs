using System.Globalization;
using System.Linq;
using System.Text;

namespace NormeZo.Normalization
{
    public static class StringNormalizationExtensions
    {
        /// <summary>
        /// Removes the diacritics of a string and keeps everything else as is (case, spaces,
        /// punctuation): "Relevé Noël" gives "Releve Noel". Each accented letter gives its base
        /// letter, so the length of precomposed text does not change.
        /// </summary>
        /// <returns>The string without diacritics.</returns>
        /// <param name="s">the string to normalize</param>
        public static string NormalizeWithoutDiacritics(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            // FormD splits an accented letter into its base letter and combining marks, which
            // are dropped; FormC then recomposes what is left.
            var chars = s.Normalize(NormalizationForm.FormD)
                .Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                .ToArray();

            return new string(chars).Normalize(NormalizationForm.FormC);
        }
    }
}
