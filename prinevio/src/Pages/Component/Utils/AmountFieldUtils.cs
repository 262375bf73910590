/*
 * Converts amount strings between typed input and a display form with two decimals and a trailing
 * " €", using the current culture's separators.
 */
using System.Globalization;
using NormeZo.Utils.Extensions.Strings;

namespace prinevio.Sources.Pages.Component.Utils
{
    public static class AmountFieldUtils
    {
        /// <summary>
        /// A value below zero from ToDecimal returns the text unchanged. Under en-US, a parsed
        /// value of 1234.5 becomes "1,234.50 €".
        /// </summary>
        public static string FormatAmount(string text)
        {
            var numericText = text.ToDecimal(-1);

            return numericText >= 0 ? $"{numericText:N2} €" : text;
        }

        /// <summary>
        /// Under en-US, "1,234.50 €" loses its group comma and keeps "1234.50 €" through the suffix
        /// replacements; the "0 €" step and the final cleanup then give "1234.5". "12.00 €" loses
        /// ".00 €" and gives "12".
        /// </summary>
        public static string UnformatAmount(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return text;

            var dcs = CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator;
            // Group separators come only from FormatAmount, whose text ends with " €"; in typed
            // input '.' and ',' stay decimal separators.
            var result = (text.EndsWith(" €") ? text.Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "") : text)
                            .Replace(".", dcs)
                            .Replace(",", dcs)
                            .Replace($"{dcs}00 €", "")
                            .Replace($"{dcs}0 €", "")
                            .Replace($"{dcs} €", "");
            // A trailing zero before the suffix is dropped only when a decimal part remains, so
            // "5.50 €" ends as "5.5" but "50 €" keeps its zero and gives "50".
            if (result.Contains(dcs))
                result = result.Replace("0 €", "");
            return result.Replace(" €", "")
                        .Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, "")
                        .Replace(" ", "").Trim();
        }
    }
}
