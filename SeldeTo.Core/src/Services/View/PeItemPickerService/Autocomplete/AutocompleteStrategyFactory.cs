/*
 * Maps a StrategyType to an autocomplete filtering strategy; each plain type uses the
 * case-insensitive default, and its CASE_SENSITIVE twin passes true.
 */
namespace SeldeTo.Core.Services.View.PeItemPickerService.Autocomplete
{
    public class AutocompleteStrategyFactory : IAutocompleteStrategyFactory
    {
        public IAutocompleteStrategy Create(StrategyType type)
        {
            switch (type)
            {
                case StrategyType.CONTAINS:
                    return new Strategy.ContainsStrategy();

                case StrategyType.CONTAINS_CASE_SENSITIVE:
                    return new Strategy.ContainsStrategy(true);

                case StrategyType.WORD_START_WITH:
                    return new Strategy.WordStartWithStrategy();

                case StrategyType.WORD_START_WITH_CASE_SENSITIVE:
                    return new Strategy.WordStartWithStrategy(true);

                default:
                    // Any other value, including an undefined integer cast to the enum, throws
                    // with the value's name.
                    throw new Exceptions.NoStrategyImplementedException(type);
            }
        }
    }
}
