/*
 * Kinds of attachment; members take implicit integers from zero, so reordering them changes each
 * member's numeric value.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Data
{
    public enum DacAttachmentType
    {
        /// <summary>
        /// Default null value
        /// </summary>
        Unknown,

        SalarySlip,

        InternshipAttestation,

        EndOfInternshipAttestation,

        RetirementPensionNotification,

        DisabilityPensionNotification
    }
}
