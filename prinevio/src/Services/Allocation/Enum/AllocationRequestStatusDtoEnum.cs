/*
 * Allocation request states as received from the service; the domain enum repeats these values and
 * adds two more.
 */
using System;

namespace prinevio.Sources.Services.Allocation.Enum
{
    public enum AllocationRequestStatusDtoEnum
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
