/*
 * Decision outcomes for an allocation request; NO_DECISION is the zero default.
 */
namespace prinevio.Sources.Model.AllocationRequest
{
    public enum AllocationDecisionStatus
    {
        NO_DECISION,
        REJECTED,
        ACCEPTED
    }
}
