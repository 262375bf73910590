using System;
using System.Text.RegularExpressions;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Utils
{
    /// <summary>
    /// French wording around month names: "de" before a month is elided when the month starts
    /// with a vowel ("du mois d'avril", "du mois de mai").
    /// </summary>
    public static class WordingHelper
    {
        /// <summary>
        /// Adapts the format key whose placeholder {0} is the month, so it can then be formatted
        /// with that month.
        /// </summary>
        public static string FormatKeyContainingMonthNameWithVowelInFrench(string key, DateTime month)
        {
            return ElideBeforeMonth(key, 0, month);
        }

        /// <summary>
        /// Formats the key with the arguments, eliding "de" before each date placeholder whose
        /// month starts with a vowel.
        /// </summary>
        public static string ManageMonthNameWithVowelInFrench(string key, params object[] args)
        {
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] is DateTime date)
                {
                    key = ElideBeforeMonth(key, i, date);
                }
            }
            return string.Format(key, args);
        }

        private static string ElideBeforeMonth(string key, int index, DateTime month)
        {
            if (string.IsNullOrEmpty(key) || !string.Format("{0:MMMM}", month).StartsWithVowel())
            {
                return key;
            }
            return Regex.Replace(key, @"\b([dD])e \{" + index + @"(?=[:}])", "$1'{" + index);
        }
    }
}
