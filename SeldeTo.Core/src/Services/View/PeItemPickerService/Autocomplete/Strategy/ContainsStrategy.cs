/*
 * Filters a data source to the items whose text, made by the given converter and normalized,
 * contains the normalized keyword, keeping source order; case is ignored unless requested.
 */
using System.Collections;
using System.Collections.Generic;
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Utils;

namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Strategy
{

	public class ContainsStrategy : IAutocompleteStrategy
	{
		private readonly bool _caseSensitive;

		public ContainsStrategy(bool caseSensitive = false)
		{
			_caseSensitive = caseSensitive;
		}

		public IList Execute(string keyWord, IList dataSource, System.Func<object, string> stringConverter)
		{

			IList result = new List<object>();
			keyWord = AutocompletionUtils.Normalize(keyWord);

			foreach (var item in dataSource)
			{
				var itemString = AutocompletionUtils.Normalize(stringConverter.Invoke(item));
				if (Contains(keyWord, itemString))
				{
					result.Add(item);
				}
			}
			return result;
		}

		private bool Contains(string keyWord, string item)
		{
			// A keyword that is null after normalization matches every item, so the whole source
			// is returned.
			if (keyWord == null)
				return true;

			if (_caseSensitive)
				return item.Contains(keyWord);
			else
				return item.ToLower().Contains(keyWord.ToLower());
		}
	}
}
