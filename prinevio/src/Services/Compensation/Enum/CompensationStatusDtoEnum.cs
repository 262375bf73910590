/*
 * Compensation states as received from the service, repeated in the domain enum.
 */
using System;

namespace prinevio.Sources.Services.Compensation.Enum
{
    public enum CompensationStatusDtoEnum
    {
        NO_INFORMATIONS,
        SUSPENDED,
        SENT,
        REMAINING
    }
}
