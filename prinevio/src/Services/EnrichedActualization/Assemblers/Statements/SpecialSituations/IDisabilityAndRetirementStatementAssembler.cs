/*
 * Declares a conversion between the shared special-situations transfer object and a
 * disability-and-retirement statement. FromDto also takes the declaration the statement belongs
 * to.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Statements.SpecialSituations
{
    public interface IDisabilityAndRetirementStatementAssembler
    {
        IDisabilityAndRetirementStatement FromDto(SpecialSituationsDto dto, IEnrichedActualizationDeclaration declaration);
        /// <summary>
        /// Takes an optional existing special-situations object beside the statement, null by
        /// default. All three statement assemblers share this signature shape.
        /// </summary>
        SpecialSituationsDto ToDto(IDisabilityAndRetirementStatement statement, SpecialSituationsDto specialSituationsDto = null);
    }
}
