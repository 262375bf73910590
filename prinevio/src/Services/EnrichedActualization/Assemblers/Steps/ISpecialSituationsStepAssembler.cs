/*
 * Declares how the special-situations step is built from its transfer object, and how the three
 * special-situations statements are combined back into one transfer object.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.Steps;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Steps
{
    public interface ISpecialSituationsStepAssembler
    {
        /// <summary>
        /// Besides the transfer object, takes the current step as an EnrichedActualizationStepDto
        /// value and the declaration the step belongs to.
        /// </summary>
        ISpecialSituationsStep FromDto(SpecialSituationsDto dto,
                                       EnrichedActualizationStepDto currentStep,
                                       IEnrichedActualizationDeclaration declaration);
        /// <summary>
        /// Takes one statement of each kind, the same three types the statement assemblers handle,
        /// and returns a single SpecialSituationsDto.
        /// </summary>
        SpecialSituationsDto ToDto(
            ITrainingAndInternshipStatement trainingAndInternshipStatement,
            ISickAndBirthStatement sickAndBirthStatement,
            IDisabilityAndRetirementStatement disabilityAndRetirementStatement);
    }
}
