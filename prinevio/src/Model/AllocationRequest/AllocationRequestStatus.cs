/*
 * Allocation request states; NOT_DISPLAY is the zero default, and the last two values,
 * SERVICE_NOT_OPEN and SERVICE_UNAVAILABLE, also appear in CompensationStatus.
 */
namespace prinevio.Sources.Model.AllocationRequest
{
    public enum AllocationRequestStatus
    {
        NOT_DISPLAY, 
        WAIT,
        PROCESS, 
        WAIT_ATTACHEMENT,
        RECOVERY_ATTACHEMENT, 
        DONE,
        DONE_TEMPORARILY, 
        WITHOUT_RESULT, 
        NOT_APPLICABLE,
        SERVICE_NOT_OPEN,
        SERVICE_UNAVAILABLE
    }
}
