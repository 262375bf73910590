/*
 * Common shape of every referential attribute: its AttributeType, whether several instances are
 * allowed, an add-button label and a required-properties flag.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public interface IReferentialAttribute
    {
        AttributeType Type { get; }

        bool CanHaveMultipleAttributes { get; }

        string AddButtonLabel { get; }

        bool HasRequiredProperties { get; }
    }
}
