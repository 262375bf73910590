/*
 * Creates a WordStartWithHighlighter for each keyword, using the case sensitivity fixed when the
 * builder was constructed; the default is case-insensitive.
 */
namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Highlighter
{
    public class WordStartWithHighlighterBuilder : IAutocompleteHighlighterBuilder
    {
        private readonly bool _caseSensitive;

        public WordStartWithHighlighterBuilder(bool caseSensitive = false)
        {
            _caseSensitive = caseSensitive;
        }

        public IAutocompleteHighlighter Build(string keyword)
        {
            return new WordStartWithHighlighter(keyword, _caseSensitive);
        }
    }
}
