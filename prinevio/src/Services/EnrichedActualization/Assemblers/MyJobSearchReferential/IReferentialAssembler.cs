using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Services.EnrichedActualization.Dto.MyJobSearchReferential;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearchReferential
{
    /// <summary>
    /// Converts the job-search referential received into the catalogue of the declaration.
    /// </summary>
    public interface IReferentialAssembler : IConverter<MyJobSearchReferentialDto, IDacMyJobSearchReferential>
    {
    }
}
