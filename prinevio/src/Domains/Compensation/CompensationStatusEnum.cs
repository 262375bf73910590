/*
 * Domain compensation states: the DTO values plus SERVICE_NOT_OPEN and SERVICE_UNAVAILLABLE.
 */
namespace prinevio.Sources.Domains.Compensation
{
    public enum CompensationStatusEnum
    {
        NO_INFORMATIONS,
        SUSPENDED,
        SENT,
        REMAINING,
        SERVICE_NOT_OPEN,
        SERVICE_UNAVAILLABLE
    }
}
