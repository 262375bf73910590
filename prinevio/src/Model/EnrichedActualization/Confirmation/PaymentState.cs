/*
 * Payment outcome values carried by a declaration's PaymentState property.
 */
namespace prinevio.Sources.Model.EnrichedActualization.Confirmation
{
    public enum PaymentState
    {
        NOT_MODIFIED,
        BLOCKED,
        TEMPORARY
    }
}
