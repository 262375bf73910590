/*
 * Filters a data source to the items in which the keyword starts a word, keeping source order.
 * Keyword and item text are both normalized first, which turns separators into spaces. An item
 * matches if any of its words starts with the whole keyword. Otherwise it matches if it contains
 * the keyword and one of its words starts with the keyword's first word.
 */
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Constants;
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Strategy
{
    public class WordStartWithStrategy : IAutocompleteStrategy
    {
        private readonly bool _caseSensitive;

        public WordStartWithStrategy(bool caseSensitive = false)
        {
            _caseSensitive = caseSensitive;
        }

        public IList Execute(string keyWord, IList dataSource, Func<object, string> stringConverter)
        {
            IList matches = new List<object>();

            foreach (var item in dataSource)
            {
                string stringItem = stringConverter(item);
                if (StartWithSimpleWord(AutocompletionUtils.Normalize(keyWord), AutocompletionUtils.Normalize(stringItem))
                    || StartWithWordsWithSeparator(AutocompletionUtils.Normalize(keyWord), AutocompletionUtils.Normalize(stringItem)))
                {
                    matches.Add(item);
                }
            }

            return matches;
        }

        
        private bool StartWithSimpleWord(string keyWord, string item)
        {
            // The item is split on the full separator list, so text that has not been normalized
            // is split the same way.
            string[] itemTokens = item.Split(AutocompleteConstants.WORD_SEPARATOR, StringSplitOptions.None);
            StringComparison stringComparison = _caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
            foreach (string token in itemTokens)
            {
                // Keyword "ba" against "new baton" gives tokens "new" and "baton"; "baton" starts
                // with "ba", so the item matches, while "cab" would not.
                if (token.StartsWith(keyWord, stringComparison))
                {
                    return true;
                }
            }
            return false;
        }

        private bool StartWithWordsWithSeparator(string keyWord, string item)
        {
            if(!_caseSensitive)
            {
                item = item.ToLower();
                keyWord = keyWord.ToLower();
            }
            // Keyword "new yo" against "new york city": no single word starts with "new yo", but
            // the item contains it and its word "new" starts with the keyword's first word "new",
            // so the item matches.
            if(item.Contains(keyWord))
            {
                string[] keyWordTokens = keyWord.Split(AutocompleteConstants.WORD_SEPARATOR, StringSplitOptions.None);
                return StartWithSimpleWord(keyWordTokens[0], item);
            }
            return false;
        }
    }
}
