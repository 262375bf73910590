/*
 * Filters a data source to the items whose converted text contains the keyword, keeping source
 * order; matching ignores case by default.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Strategy
{
    public class ContainsStrategy : IAutocompleteStrategy
    {
        private readonly bool _caseSensitive;

        public ContainsStrategy(bool caseSensitive = false)
        {
            _caseSensitive = caseSensitive;
        }

        public IList Execute(string keyWord, IList dataSource, Func<object, string> stringConverter)
        {
            // A new list is returned on each call, and it is empty when nothing matches.
            IList matches = new List<object>();

            foreach (object item in dataSource)
            {
                string itemStringValue = stringConverter(item);
                // In case-insensitive mode both sides are lower-cased. The second test, an
                // exact-case Contains, decides alone in case-sensitive mode.
                if ((!_caseSensitive && itemStringValue != null && itemStringValue.ToLower().Contains(keyWord.ToLower()))
                    || itemStringValue.Contains(keyWord))
                {
                    matches.Add(item);
                }
            }

            return matches;
        }
    }
}
