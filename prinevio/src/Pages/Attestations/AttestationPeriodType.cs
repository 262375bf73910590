/*
 * Period choices for attestations; NOT_INIT is the default (zero) value.
 */
namespace prinevio.Sources.Pages.Attestations
{
    public enum AttestationPeriodType
    {
        NOT_INIT,
        LATEST_PAYMENT,
        LATEST_YEAR,
        ONE_MONTH,
        ONE_YEAR,
        PERIOD
    }
}
