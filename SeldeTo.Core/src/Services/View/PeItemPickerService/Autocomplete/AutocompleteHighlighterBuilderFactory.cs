/*
 * Maps a HighlighterType to its highlighter builder; each CASE_SENSITIVE variant passes true to
 * the same builder class its plain type uses.
 */
namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete
{
    public class AutocompleteHighlighterBuilderFactory : IAutocompleteHighlighterBuilderFactory
    {
        public IAutocompleteHighlighterBuilder Create(HighlighterType type)
        {
            switch (type)
            {
                case HighlighterType.NONE:
                    // NONE yields null, so callers must cope with having no highlighter.
                    return null;

                case HighlighterType.CONTAINS:
                    return new Highlighter.ContainsHighlighterBuilder(false);

                case HighlighterType.CONTAINS_CASE_SENSITIVE:
                    return new Highlighter.ContainsHighlighterBuilder(true);

                case HighlighterType.WORD_START_WITH:
                    return new Highlighter.WordStartWithHighlighterBuilder(false);

                case HighlighterType.WORD_START_WITH_CASE_SENSITIVE:
                    return new Highlighter.WordStartWithHighlighterBuilder(true);

                default:
                    // Any value without a case here, such as an integer cast to the enum, throws
                    // an exception carrying the value's name.
                    throw new Exceptions.NoHighlighterImplementedException(type);
            }
        }
    }
}
