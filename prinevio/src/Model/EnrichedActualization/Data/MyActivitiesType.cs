/*
 * Activity kinds; UNKNOW comes first, so it is the default value.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data
{
    public enum MyActivitiesType
    {
        UNKNOW,
        EMPLOYED,
        SELFEMPLOYED
    }
}
