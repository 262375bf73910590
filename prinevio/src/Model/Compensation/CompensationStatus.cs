/*
 * Compensation states; NO_INFORMATIONS is the zero default, and the last two match
 * AllocationRequestStatus.
 */
namespace prinevio.Sources.Model.Compensation
{
    public enum CompensationStatus
    {
        NO_INFORMATIONS,
        SUSPENDED,
        SENT,
        REMAINING,
        SERVICE_NOT_OPEN,
        SERVICE_UNAVAILABLE
    }
}
