/*
 * Referential attribute describing two text inputs, each with its own label and placeholder, all
 * assigned after construction from the attribute type.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public class DoubleTextReferentialAttribute: ReferentialAttribute, IDoubleTextReferentialAttribute
    {
        public string Label1 { get; set; }
        public string Placeholder1 { get; set; }
        public string Label2 { get; set; }
        public string Placeholder2 { get; set; }

        public DoubleTextReferentialAttribute(AttributeType type) : base(type)
        {
        }
    }
}
