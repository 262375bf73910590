namespace SeldeTo.Core.Services.View.Configuration
{
    using global::SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete;

    /// <summary>
    /// Turns on the search of the picker: how items are matched, how matches are highlighted, the
    /// search placeholder and whether the keyboard opens with the page. The values are fixed once
    /// built.
    /// </summary>
    public class AutocompleteConfiguration
    {
        public AutocompleteConfiguration(StrategyType strategy = StrategyType.CONTAINS, HighlighterType highlighter = HighlighterType.NONE, string placeHolder = null, bool autoShowKeyboard = true)
        {
            Strategy = strategy;
            Highlighter = highlighter;
            PlaceHolder = placeHolder;
            AutoShowKeyboard = autoShowKeyboard;
        }

        public StrategyType Strategy { get; private set; }

        public HighlighterType Highlighter { get; private set; }

        public string PlaceHolder { get; private set; }

        public bool AutoShowKeyboard { get; private set; }
    }
}
