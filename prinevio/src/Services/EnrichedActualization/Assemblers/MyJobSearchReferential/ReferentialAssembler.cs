/*
 * Converts a referential DTO into the model referential. It hands the category list to the
 * injected category assembler and wraps what comes back in a new DacMyJobSearchReferential.
 */
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;

    public class ReferentialAssembler
        : AbstractConverter<MyJobSearchReferentialDto, IDacMyJobSearchReferential>, IReferentialAssembler
    {
        private readonly IReferentialCategoryAssembler _categoryAssembler;

        public ReferentialAssembler(IReferentialCategoryAssembler categoryAssembler)
        {
            _categoryAssembler = categoryAssembler;
        }

        public override IDacMyJobSearchReferential To(MyJobSearchReferentialDto source)
        {
            // A null DTO maps to null rather than to an empty referential, so callers must handle
            // a null result.
            if (source == null)
            {
                return null;
            }

            // The whole category list is converted in one call, with the second argument fixed at
            // true.
            var categories = _categoryAssembler.To(source.Categories, true);

            IDacMyJobSearchReferential dacMyJobSearchReferential =
                new DacMyJobSearchReferential(categories);

            return dacMyJobSearchReferential;
        }
    }
}
