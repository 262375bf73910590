/*
 * Builds the referential model for a question, which may hold both an attribute and a map of
 * sub-details. Sub-details are converted as a dictionary by the injected detail assembler, keeping
 * their string keys. The attribute is converted by the attribute assembler, which also receives
 * the multiple flag and add-button label. A null DTO yields null.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential.Attribute;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    public class ReferentialQuestionAssembler : AbstractConverter<MyJobSearchQuestionDto, IReferentialDetail>,
        IReferentialQuestionAssembler
    {
        private readonly IReferentialDetailAssembler _detailAssembler;
        private readonly IReferentialAttributeAssembler _attributeAssembler;

        public ReferentialQuestionAssembler(IReferentialDetailAssembler detailAssembler,
            IReferentialAttributeAssembler attributeAssembler)
        {
            _detailAssembler = detailAssembler;
            _attributeAssembler = attributeAssembler;
        }

        public override IReferentialDetail To(MyJobSearchQuestionDto source)
        {
            if (source == null)
            {
                return null;
            }

            IDictionary<string, IReferentialDetail> details =
                _detailAssembler.To<string>(source.Details, true);

            IReferentialAttribute attribute =
                _attributeAssembler.To(source.Attribute, source.Multiple, source.AddButtonLabel);

            // Unlike the answer-side question assembler, the attribute and the details are kept
            // together here and neither one takes precedence.
            return new ReferentialDetail(source.Code, source.Title, attribute, details);
        }
    }
}
