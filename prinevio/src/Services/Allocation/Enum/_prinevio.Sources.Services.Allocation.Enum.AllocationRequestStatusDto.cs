/*
 * Allocation request statuses as carried in DTOs, running from NOT_DISPLAY through the waiting,
 * processing, attachment and done states to NOT_APPLICABLE.
 */
namespace prinevio.Sources.Services.Allocation.Enum
{
    public enum AllocationRequestStatusDto
    {
        NOT_DISPLAY,
        WAIT,
        PROCESS,
        WAIT_ATTACHEMENT,
        RECOVERY_ATTACHEMENT,
        DONE,
        DONE_TEMPORARILY,
        WITHOUT_RESULT,
        NOT_APPLICABLE
    }
}
