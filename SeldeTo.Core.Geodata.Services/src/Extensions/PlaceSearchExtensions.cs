using NormeZo.Normalization;

namespace SeldeTo.Core.Geodata.Extensions
{
    public static class PlaceSearchExtensions
    {
        /// <summary>
        /// The form place names are stored and searched in: lower case, no accents, hyphens and
        /// apostrophes as spaces, so "Saint-Étienne" gives "saint etienne". Each character gives
        /// one character, as the autocompletion highlights the match by its position.
        /// </summary>
        public static string NormalizeForPlaceSearch(this string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return s;
            }

            return s.ToLowerInvariant().NormalizeWithoutDiacritics().Replace('-', ' ').Replace('\'', ' ');
        }
    }
}
