/*
 * Converts one attribute-choice DTO into a checkbox choice item carrying the DTO's code and label,
 * and maps null to null. It implements the choice-assembler interface that
 * ReferentialAttributeAssembler calls for checkbox choices.
 */
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;

    public class ReferentialAttributeChoiceAssembler
       : AbstractConverter<MyJobSearchAttributeChoiceDto, ICheckboxChoiceItem>, IReferentialAttributeChoiceAssembler
    {
        public override ICheckboxChoiceItem To(MyJobSearchAttributeChoiceDto source)
        {
            if (source == null)
            {
                return null;
            }

            ICheckboxChoiceItem checkboxChoiceItem = new CheckboxChoiceItem(source.Code, source.Label);

            return checkboxChoiceItem;
        }
    }
}
