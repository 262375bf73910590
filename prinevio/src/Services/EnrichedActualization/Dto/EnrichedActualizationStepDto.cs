/*
 * Lists the enriched actualization steps as a transfer-level enum, one member per step.
 */
namespace prinevio.Sources.Services.EnrichedActualization.Dto
{
    public enum EnrichedActualizationStepDto
    {
        MY_ACTIVITIES,
        JOB_SEARCH,
        OTHER_ACTIONS,
        SPECIAL_SITUATIONS,
        MAINTAIN_REGISTRATION
    }
}
