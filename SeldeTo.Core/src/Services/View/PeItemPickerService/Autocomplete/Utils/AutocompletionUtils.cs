/*
 * Brings text into the common form autocomplete matching works on: trims it, turns each word
 * separator into a space, then strips diacritics.
 */
using SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Constants;
using System;
using NormeZo.Normalization;

namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Utils
{
    public static class AutocompletionUtils
    {
        public static string Normalize(string text)
        {
            // A null text throws here, before any replacement.
            text = text.Trim();
            foreach (string separator in AutocompleteConstants.WORD_SEPARATOR)
            {
                // For "jean-luc's" the loop produces "jean luc s".
                text = text.Replace(separator, AutocompleteConstants.GENERIC_SEPARATOR);
            }
            return text.NormalizeWithoutDiacritics();
        }
    }
}
