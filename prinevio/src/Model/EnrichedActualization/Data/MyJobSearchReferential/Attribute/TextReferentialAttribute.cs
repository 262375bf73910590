/*
 * Referential attribute for a single text input with a label and a placeholder, both assigned
 * after construction.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public class TextReferentialAttribute : ReferentialAttribute, ITextReferentialAttribute
    {
        public string Label { get; set; }
        public string Placeholder { get; set; }

        public TextReferentialAttribute(AttributeType type) : base(type)
        {
        }
    }
}
