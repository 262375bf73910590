/*
 * Characters that split words for autocomplete; the first, a space, is the one all others are
 * replaced with during normalization.
 */
namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Constants
{
    public static class AutocompleteConstants
    {
        public static readonly string[] WORD_SEPARATOR = new[] { " ", "-", "_", "'", "/", ".", "," };
        public static readonly string GENERIC_SEPARATOR = WORD_SEPARATOR[0];
    }
}
