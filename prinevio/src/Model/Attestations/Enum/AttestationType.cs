/*
 * Attestation kinds; the first value, spelled UNKNOW, is the zero default that an unset field
 * holds.
 */
namespace prinevio.Sources.Model.Attestations.Enum
{
    public enum AttestationType
    {
        UNKNOW,
        PAYMENT,
        LAST_PAYMENT,
        COMPENSATION_PERIOD,
        TAX,
        PENSION_FUND,
        WITHHOLDING_TAX,
        SITUATION,
        REGISTRATION_PERIOD,
        FRANK_JOB
    }
}
