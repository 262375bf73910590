/*
 * Attribute kinds shared by referential and answer attributes; UNKNOWN comes first, so it is the
 * default.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums
{
    public enum AttributeType
    {
        UNKNOWN,
        CHECKBOX,
        DOUBLE_TEXT,
        HIDDEN_PRELOADED,
        NUMBER,
        PERIOD,
        PRELOADED_NUMBER,
        TEXT,
        TEXT_PERIOD
    }
}
