/*
 * Rewrites display text into a form suited to screen readers. Known URLs become spoken resource
 * strings, numeric dates get the month written out, and times become "h heure mm". Markers such as
 * "(e)"/"(s)" suffixes, bullets and section signs are stripped, and the text is lowercased.
 * FormatAllAccessibility chains these steps in that order, while FormatKeyForAccessible rewrites
 * date format specifiers inside resource keys.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using prinevio.Sources.Res;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Utils.Accessibility
{
    public static class AccessibleStringExtension
    {
        private static readonly string URL_SELDETO_FR = "agency-portal.example";
        private static readonly string URL_OUPS_GOUV_FR = "oups.gouv.fr";

        private static readonly Regex FIND_DATE_REGEX = new Regex("\\d{2}/\\d{2}/\\d{4}");
        private static readonly Regex FIND_DATE_SHORT_REGEX = new Regex("\\d{2}/\\d{2}/\\d{2}");
        private static readonly Regex FIND_HOUR_REGEX = new Regex("\\d{1,2}:\\d{2}");

        public static string Join(this IEnumerable<string> accessibleItems)
        {
            // Example: Join("Paiement", "10€") gives "paiement, 10 euro".
            return StringArrayExtension.Join(accessibleItems, ", ").FormatAccessible();
        }

        public static string Join(params string[] items)
        {
            return Join((IEnumerable<string>) items);
        }

        public static string FormatAllAccessibility(this string item)
        {
            if (string.IsNullOrWhiteSpace(item))
            {
                return item;
            }
            string replaced = FormatAccessibleUrl(item);
            replaced = FindAndMakeDateAccessible(replaced);
            // Lowercasing runs last, so it also applies to the URL and date text inserted by the
            // earlier steps.
            replaced = FormatAccessible(replaced);
            return replaced;
        }

        public static string FormatAccessible(this string item)
        {
            // Null yields an empty string rather than null. Example: "Employé(e)(s) du 1er mois"
            // becomes "employé du  premier  mois", with the doubled spaces kept.
            return item?
                .Replace("(s)", "")
                .Replace("(e)", "")
                .Replace("• ", "")
                .Replace("•", "")
                .Replace("1er", " premier ")
                .Replace("1ère", " première ")
                .Replace("2ème", " deuxième")
                .Replace("3ème", " troisième ")
                .Replace("€", " euro")
                .Replace("§", "")
                .ToLower() ?? string.Empty;
        }

        public static string FormatKeyForAccessible(this string item)
        {
            // Longer patterns are replaced first. Running ":dd/MM/yy" before ":dd/MM/yyyy" would
            // turn "{0:dd/MM/yyyy}" into "{0:dd MMMM yyyyyy}".
            return item?.Replace("01/{", "01 {")
                .Replace(":dd/MM/yyyy", ":dd MMMM yyyy")
                .Replace(":dd/MM/yy", ":dd MMMM yyyy")
                .Replace(":MM/yyyy", ":MMMM yyyy")
                .Replace(":MM/yy", " :MMMM yyyy")
                .Replace(":d MMM", ":d MMMM")
                .Replace(":yy", ":yyyy")
                .Replace(":HH\\hmm", ":HH \\heure mm")
                .Replace("§", "")
                ?? string.Empty;
                
                
        }

        public static string FindAndMakeDateAccessible(this string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return str;
            }
            // The four-digit-year pattern runs first so the two-digit pattern cannot match the
            // start of a full date like "05/03/2024" and leave "24" behind. Parsing uses the
            // current culture. When parsing fails, parsedDateTime stays default and the original
            // text is kept.
            str = FIND_DATE_REGEX.Replace(str, (m) =>
            {
                DateTime.TryParse(m.Groups[0].Value, out DateTime parsedDateTime);
                if (parsedDateTime != default(DateTime)
                    && parsedDateTime > DateTime.MinValue
                    && parsedDateTime < DateTime.MaxValue)
                {
                    return string.Format("{0:dd MMMM yyyy}", parsedDateTime);
                }
                return m.Groups[0].Value;
            });
            str = FIND_DATE_SHORT_REGEX.Replace(str, (m) =>
            {
                DateTime.TryParse(m.Groups[0].Value, out DateTime parsedDateTime);
                if (parsedDateTime != default(DateTime)
                    && parsedDateTime > DateTime.MinValue
                    && parsedDateTime < DateTime.MaxValue)
                {
                    return string.Format("{0:dd MMMM yyyy}", parsedDateTime);
                }
                return m.Groups[0].Value;
            });
            // Example: "9:30" becomes "9 heure 30".
            str = FIND_HOUR_REGEX.Replace(str, (m) =>
            {
                return m.Groups[0].Value?.Replace(":", " heure ");
            });
            return str;
        }

        public static string FormatAccessibleUrl(string messageWithUrl)
        {
            if (string.IsNullOrWhiteSpace(messageWithUrl))
            {
                return messageWithUrl;
            }
            string result = messageWithUrl.Replace(URL_SELDETO_FR,
                                                   AppResources.AccessibilitySeldeToUrl);

            result = result.Replace(URL_OUPS_GOUV_FR,
                                                   AppResources.AccessibilityOupsGouvUrl);

            return result;
        }
    }
}
