/*
 * Finds every non-overlapping occurrence of a keyword in an item, both passed through
 * AutocompletionUtils.Normalize, and returns Range objects holding each start index and the index
 * just past it; an empty keyword yields none.
 */
using System;
using System.Collections.Generic;
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Utils;
using SeldeTo.Core.Utils;

namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Highlighter
{
	public class ContainsHighlighter : IAutocompleteHighlighter
	{

		private readonly bool _caseSensitive;
		private readonly string _keyword;

		public ContainsHighlighter(string keyword, bool caseSensitive = false)
		{
			_keyword = AutocompletionUtils.Normalize(keyword) ?? String.Empty;
			_caseSensitive = caseSensitive;
		}

		public List<Range> GetHighlightRanges(string item)
		{
			item = AutocompletionUtils.Normalize(item);
			var result = new List<Range>();
			var comparisonType = _caseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;

			var index = item.IndexOf(_keyword, comparisonType);

			int indexCorrector = 0;

			while (index != -1 && !string.IsNullOrEmpty(_keyword))
			{
				var lastIndex = index + _keyword.Length;
				item = item.Substring(lastIndex);
				// Each search restarts on the remainder after the match, and indexCorrector adds
				// back what was cut: "ab" in "abxab" gives (0,2), then "xab" matches at 1, giving
				// (3,5).
				result.Add(new Range(indexCorrector + index, indexCorrector + lastIndex));
				indexCorrector += lastIndex;
				index = item.IndexOf(_keyword, comparisonType);
			}

			return result;
		}
	}
}
