/*
 * Maps a request status code to AllocationRequestStatusDto. A null, blank or unrecognised code
 * falls through to NOT_DISPLAY.
 */
namespace prinevio.Sources.Services.Allocation.Enum
{
    public static class AllocationRequestStatusConverter
    {
        public static AllocationRequestStatusDto AllocationStatusCodeToEnum(string statusCode)
        {
            if (!string.IsNullOrWhiteSpace(statusCode))
            {
                // Surrounding whitespace is trimmed, so " TRAI " maps to DONE. Matching is
                // case-sensitive, so "trai" maps to NOT_DISPLAY.
                switch (statusCode.Trim())
                {
                    case "ENVO":
                        return AllocationRequestStatusDto.WAIT;
                    case "ECTR":
                        return AllocationRequestStatusDto.PROCESS;
                    case "ADRC":
                        return AllocationRequestStatusDto.WAIT_ATTACHEMENT;
                    case "RDRC":
                        return AllocationRequestStatusDto.RECOVERY_ATTACHEMENT;
                    case "TRAI":
                        return AllocationRequestStatusDto.DONE;
                    case "PROV":
                        return AllocationRequestStatusDto.DONE_TEMPORARILY;
                    case "SSUI":
                        return AllocationRequestStatusDto.WITHOUT_RESULT;
                    case "SOBJ":
                        return AllocationRequestStatusDto.NOT_APPLICABLE;
                }
            }

            // This is reached by blank input and by any code not listed above, for example "XXXX".
            return AllocationRequestStatusDto.NOT_DISPLAY;
        }
    }
}
