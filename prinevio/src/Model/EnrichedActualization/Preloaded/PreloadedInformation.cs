/*
 * Immutable facts about preloaded data: whether it is preloaded or contested, its id, and an
 * optional prior-to-hiring flag. Every constructor argument is optional, so a bare constructor
 * call gives false, false, null and null.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Preloaded
{
    public class PreloadedInformation : IPreloadedInformation
    {
        public bool IsPreloaded { get; }
        public bool IsContested { get; }

        public string PreloadedId { get; }

        public bool? IsDeclarationPriorToHiring { get; }

        public PreloadedInformation(
            bool isPreloaded = false,
            bool isContested = false,
            string preloadedId = null,
            bool? isDeclarationPriorToHiring = null
        )
        {
            IsPreloaded = isPreloaded;
            IsContested = isContested;
            PreloadedId = preloadedId;
            IsDeclarationPriorToHiring = isDeclarationPriorToHiring;
        }

    }
}
