/*
 * Referential attribute for a date period. It reports required properties exactly when
 * IsPeriodRequired is set, and its end date may be null while the begin date always holds a value.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public class PeriodReferentialAttribute : ReferentialAttribute, IPeriodReferentialAttribute
    {
        public bool IsPeriodRequired { get; set; }
        public DateTime DateBegin { get; set; }
        public DateTime? DateEnd { get; set; }
        public override bool HasRequiredProperties => IsPeriodRequired;

        public PeriodReferentialAttribute(AttributeType type) : base(type)
        {
        }
    }
}
