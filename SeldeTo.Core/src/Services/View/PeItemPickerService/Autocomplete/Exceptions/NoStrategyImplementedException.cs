using System;

namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete.Exceptions
{
    /// <summary>
    /// Thrown by the strategy factory for a StrategyType it has no strategy for; the message is the
    /// type's name.
    /// </summary>
    public class NoStrategyImplementedException : Exception
    {
        public NoStrategyImplementedException(StrategyType type)
            : base(type.ToString())
        { }
    }
}
