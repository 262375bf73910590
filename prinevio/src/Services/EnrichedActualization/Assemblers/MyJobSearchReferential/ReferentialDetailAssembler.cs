/*
 * Builds the referential model for a detail, the leaf of the referential tree, from its DTO. The
 * attribute assembler receives the DTO's attribute together with its multiple flag and add-button
 * label. The result becomes the detail's only content, and a null DTO yields null.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    public class ReferentialDetailAssembler : AbstractConverter<MyJobSearchDetailDto, IReferentialDetail>,
        IReferentialDetailAssembler
    {
        private readonly IReferentialAttributeAssembler _attributeAssembler;

        public ReferentialDetailAssembler(IReferentialAttributeAssembler attributeAssembler)
        {
            _attributeAssembler = attributeAssembler;
        }

        public override IReferentialDetail To(MyJobSearchDetailDto source)
        {
            if (source == null)
            {
                return null;
            }

            IReferentialAttribute attribute =
                _attributeAssembler.To(source.Attribute, source.Multiple, source.AddButtonLabel);

            // A detail never has sub-details, so no child map is passed, unlike the question
            // level.
            return new ReferentialDetail(source.Code, source.Title, attribute, null);
        }
    }
}
