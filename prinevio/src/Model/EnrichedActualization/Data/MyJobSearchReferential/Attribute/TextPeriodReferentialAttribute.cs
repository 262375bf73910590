/*
 * Referential attribute combining a labelled text input with a period. Like the period attribute,
 * it reports required properties exactly when IsPeriodRequired is set.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public class TextPeriodReferentialAttribute : ReferentialAttribute, ITextPeriodReferentialAttribute
    {
        public bool IsPeriodRequired { get; set; }
        public string Label { get; set; }
        public string Placeholder { get; set; }
        public override bool HasRequiredProperties => IsPeriodRequired;

        public TextPeriodReferentialAttribute(AttributeType type) : base(type)
        {
        }
    }
}
