/*
 * Extension that strips leading zeroes but keeps a lone zero: "0042" gives "42", "000" gives "0",
 * and null or empty input is returned unchanged.
 */
using System;

namespace prinevio.Sources.Services.StatusUpdate.Commons.Utils
{
    public static class StatusUpdateStringExtensions
    {
        public static string TrimLeadingZeroes(this string valueString)
        {
            if (string.IsNullOrEmpty(valueString))
                return valueString;

            var returnValue = valueString.TrimStart(new char[] { '0' });
            return string.IsNullOrEmpty(returnValue) ? "0" : returnValue;
        }
    }
}
