/*
 * Cuts strings to a number of text elements without splitting a regional-indicator flag.
 * UTF16SafeSubString walks the string one text element at a time through StringInfo and reads each
 * element's first code point with GetSymbolValue. A regional indicator (U+1F1E6 to U+1F1FF) is
 * treated as the first half of a flag that needs two places.
 */
using System;
using System.Globalization;
using System.Text;

namespace NormeZo.Forms.Extras.Extensions.String
{
    public static class StringExtensions
    {
        public const uint REGIONAL_INDICATOR_SYMBOL_LETTER_A = 0x1F1E6;
        public const uint REGIONAL_INDICATOR_SYMBOL_LETTER_Z = 0x1F1FF;

        /// <summary>
        /// Shared by every call to GetSymbolValue, which reads its first four bytes back as the
        /// code point.
        /// </summary>
        private static byte[] bytesBuffer = new byte[32];

        private static UTF32Encoding utf32Encoding = new UTF32Encoding();

        /// <summary>
        /// Returns the first code point of the string by encoding it as UTF-32 into a shared
        /// 32-byte buffer; null gives 0. Only the first code point is encoded.
        /// </summary>
        public static uint GetSymbolValue(string symbol)
        {
            if (symbol == null)
            {
                return 0;
            }

            // Two chars are encoded when the string starts with a surrogate pair, and one char
            // otherwise.
            int count = symbol.Length > 1 && char.IsSurrogatePair(symbol, 0) ? 2 : Math.Min(symbol.Length, 1);
            utf32Encoding.GetEncoder().GetBytes(symbol.ToCharArray(), 0, count, bytesBuffer, 0, true);
            return BitConverter.ToUInt32(bytesBuffer, 0);
        }

        public static string UTF16SafeSubString(this string str, int maxLength)
        {
            if (str == null)
            {
                return null;
            }

            StringInfo stringInfo = new StringInfo(str);

            var atSymbol = 0;
            // maxLength counts the text elements left. If the first two elements are regional
            // indicators and maxLength is 2, the first one takes both places and the result is
            // those two elements; with maxLength 1 the result is empty.
            for (; atSymbol < stringInfo.LengthInTextElements && maxLength > 0; maxLength--, atSymbol++)
            {
                string symbol = stringInfo.SubstringByTextElements(atSymbol, 1);
                uint symbolValue = GetSymbolValue(symbol);

                if (IsSymbolValuePartOfAFlagEmoji(symbolValue))
                {
                    if (maxLength < 2)
                    {
                        break;
                    }
                    else
                    {
                        atSymbol++;
                        maxLength--;
                    }
                }
            }

            if (atSymbol <= 0)
            {
                return System.String.Empty;
            }

            return stringInfo.SubstringByTextElements(0, atSymbol);
        }

        internal static bool IsSymbolValuePartOfAFlagEmoji(uint symbolValue)
        {
            return symbolValue >= REGIONAL_INDICATOR_SYMBOL_LETTER_A && symbolValue <= REGIONAL_INDICATOR_SYMBOL_LETTER_Z;
        }
    }
}
