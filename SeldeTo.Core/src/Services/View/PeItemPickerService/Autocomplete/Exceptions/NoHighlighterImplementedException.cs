using System;

namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Exceptions
{
    /// <summary>
    /// Thrown by the highlighter factory for a HighlighterType it has no builder for; the message
    /// is the type's name.
    /// </summary>
    public class NoHighlighterImplementedException : Exception
    {
        public NoHighlighterImplementedException(HighlighterType type)
            : base(type.ToString())
        { }
    }
}
