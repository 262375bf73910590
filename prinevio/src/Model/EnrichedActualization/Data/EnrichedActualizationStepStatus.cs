/*
 * Step states from DISABLED to VALIDATE, with implicit values 0 to 3.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data
{
    public enum EnrichedActualizationStepStatus
    {
        DISABLED,
        NORMAL,
        DRAFT,
        VALIDATE
    }
}
