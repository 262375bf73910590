/*
 * Read-only preload markers; IsDeclarationPriorToHiring is nullable, giving a third state beside
 * true and false.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Preloaded
{
    public interface IPreloadedInformation
    {
        bool IsPreloaded { get; }

        bool IsContested { get; }

        bool? IsDeclarationPriorToHiring { get; }

        string PreloadedId { get; }
    }
}
