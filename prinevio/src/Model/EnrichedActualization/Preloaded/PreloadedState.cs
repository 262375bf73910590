/*
 * Preloaded completeness states; UNKNOWN comes first, so it is the default value.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Preloaded
{
    public enum PreloadedState
    {
        UNKNOWN,
        COMPLETE,
        MISSING_MANDATORY_FIELDS,
        MISSING_OPTIONNAL_FIELDS
    }
}
