/*
 * Keeps the case-sensitivity setting so that each keyword gets a ContainsHighlighter built with
 * the same setting.
 */
namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Highlighter
{
	public class ContainsHighlighterBuilder : IAutocompleteHighlighterBuilder
	{
		private readonly bool _caseSensitive;

		public ContainsHighlighterBuilder(bool caseSensitive = false)
		{
			_caseSensitive = caseSensitive;
		}

		public IAutocompleteHighlighter Build(string keyword)
		{
			return new ContainsHighlighter(keyword, _caseSensitive);
		}
	}
}
