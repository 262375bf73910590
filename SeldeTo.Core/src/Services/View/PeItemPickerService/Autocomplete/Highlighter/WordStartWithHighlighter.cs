/*
 * Finds where a keyword starts a word in an item's text, so autocomplete matches can be
 * highlighted. The keyword is normalized once in the constructor and each item at call time, in
 * the same way. Ranges are begin and end positions in the normalized item text.
 */
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Constants;
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Utils;
using SeldeTo.Core.Utils;
using System;
using System.Collections.Generic;

namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Highlighter
{
    public class WordStartWithHighlighter : IAutocompleteHighlighter
    {
        private readonly bool _caseSensitive;
        private readonly string _keyword;

        public WordStartWithHighlighter(string keyword, bool caseSensitive)
        {
            this._keyword = AutocompletionUtils.Normalize(keyword) ?? string.Empty;
            this._caseSensitive = caseSensitive;
        }

        public List<Range> GetHighlightRanges(string item)
        {
            return new List<Range>(WordStartWithRanges(AutocompletionUtils.Normalize(item)));
        }

        public List<Range> WordStartWithRanges(string item)
        {
            List<Range> ranges = new List<Range>();
            StringComparison stringComparison = GetStringComparison();
            string actualKeyword = _keyword;
            if(!_caseSensitive)
            {
                // Lower-casing both sides lets the Contains check in the loop ignore case as well,
                // not only IndexOf.
                item = item.ToLower();
                actualKeyword = _keyword.ToLower();
            }

            int sum = 0;
            // Each pass finds the next occurrence and records it only if it opens the text or
            // follows a separator. It then cuts the text just after that occurrence, while sum
            // keeps the length already cut. The empty-keyword test ends the loop, since every text
            // contains the empty string.
            while (item.Contains(actualKeyword) && actualKeyword != string.Empty)
            {
                int begin = item.IndexOf(actualKeyword, stringComparison);
                if (begin == 0 || (begin > 0 && IsASeparator(item[begin-1])))
                {
                    int relativeRangeBegin = sum + begin;
                    // Ends are exclusive. For keyword "ap" and item "apple ap": the first pass
                    // gives (0,2) and leaves "ple ap" with sum 2; the second finds begin 4 after a
                    // space, giving (6,8).
                    int relativeRangeEnd = relativeRangeBegin + actualKeyword.Length;
                    ranges.Add(new Range(relativeRangeBegin, relativeRangeEnd));
                }
                // An occurrence inside a word is skipped but still cut away, so the search moves
                // past it on the next pass.
                item = item.Remove(0, begin+actualKeyword.Length);
                sum += begin + actualKeyword.Length;
            }
            return ranges;
        }

        private bool IsASeparator(char ch)
        {
            foreach (string separator in AutocompleteConstants.WORD_SEPARATOR)
            {
                if (separator == ch.ToString())
                {
                    return true;
                }
            }
            return false;
        }

        private StringComparison GetStringComparison()
        {
            return _caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
        }
    }
}
