/*
 * Eligibility states of an allocation request, with UNKNOWN as the zero default.
 */
namespace prinevio.Sources.Model.AllocationRequest
{
    public enum AllocationRequestEligibilityStatus
    {
        UNKNOWN,
        TO_RESTART,
        TO_CREATION,
        NOT_ELIGIBLE
    }
}
