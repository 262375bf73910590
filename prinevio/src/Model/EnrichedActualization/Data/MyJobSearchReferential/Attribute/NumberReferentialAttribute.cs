/*
 * Referential attribute for a numeric entry, carrying its type and a label assigned after
 * construction.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public class NumberReferentialAttribute : ReferentialAttribute, INumberReferentialAttribute
    {
        public string Label { get; set; }

        public NumberReferentialAttribute(AttributeType type) : base(type)
        {
        }
    }
}
