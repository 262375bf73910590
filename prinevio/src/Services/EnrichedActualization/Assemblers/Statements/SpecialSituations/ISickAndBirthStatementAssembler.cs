/*
 * Declares a conversion between the shared special-situations transfer object and a sick-and-birth
 * statement. FromDto also takes the declaration the statement belongs to.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Statements.SpecialSituations
{
    public interface ISickAndBirthStatementAssembler
    {
        ISickAndBirthStatement FromDto(SpecialSituationsDto dto, IEnrichedActualizationDeclaration declaration);
        /// <summary>
        /// Takes an optional existing special-situations object beside the statement, null by
        /// default, and returns the same transfer type.
        /// </summary>
        SpecialSituationsDto ToDto(ISickAndBirthStatement statement, SpecialSituationsDto specialSituationsDto = null);
    }
}
