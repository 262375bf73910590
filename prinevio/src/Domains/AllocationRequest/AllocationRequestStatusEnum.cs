/*
 * Lists the domain states of an allocation request, which are the service DTO states plus
 * SERVICE_NOT_OPEN and SERVICE_UNAVAILLABLE.
 */
namespace prinevio.Sources.Domains.AllocationRequest
{
    public enum AllocationRequestStatusEnum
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
        SERVICE_UNAVAILLABLE
    }
}
