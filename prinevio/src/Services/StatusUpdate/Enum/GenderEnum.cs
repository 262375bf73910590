/*
 * Gender values; UNKNOWN is listed first, so it is the default.
 */
using System;

namespace prinevio.Sources.Services.StatusUpdate.Enum
{
    public enum GenderEnum
    {
        UNKNOWN,
        MALE,
        FEMALE
    }
}
