/*
 * Builds the referential model for one category from its DTO, the top of a category, question,
 * detail tree. Questions are converted in one call to the injected question assembler's dictionary
 * overload, keeping the DTO's string keys. A null category yields null.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    public class ReferentialCategoryAssembler : AbstractConverter<MyJobSearchCategoryDto, IReferentialDetail>,
        IReferentialCategoryAssembler
    {
        private readonly IReferentialQuestionAssembler _questionAssembler;

        public ReferentialCategoryAssembler(IReferentialQuestionAssembler questionAssembler)
        {
            _questionAssembler = questionAssembler;
        }

        public override IReferentialDetail To(MyJobSearchCategoryDto source)
        {
            if (source == null)
            {
                return null;
            }

            IDictionary<string, IReferentialDetail> questions =
                _questionAssembler.To<string>(source.Questions, true);

            // A category carries an editability flag and its questions but no attribute, so null
            // fills the attribute slot.
            return new ReferentialDetail(source.Code, source.Title, source.IsNotEditable, null, questions);
        }
    }
}
