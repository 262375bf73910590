/*
 * Referential attribute offering a set of checkbox choices; Choices is assigned after construction
 * and stays null until then.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Enums;

namespace prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute
{
    public class CheckboxReferentialAttribute : ReferentialAttribute, ICheckboxReferentialAttribute
    {
        public IEnumerable<ICheckboxChoiceItem> Choices { get; set; }

        public CheckboxReferentialAttribute(AttributeType type) : base(type)
        {
        }
    }
}
