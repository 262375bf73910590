/*
 * Maintain-registration step. It exposes its IMaintainRegistrationStatement read-only and can be
 * filled from another step of the same kind or from an EnrichedActualizationDeclarationDto.
 */
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Services.EnrichedActualization.Dto;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public interface IMaintainRegistrationStep : IEnrichedActualizationStep
    {
        IMaintainRegistrationStatement QuestionStatement { get; }

        void CopyFrom(IMaintainRegistrationStep step);
        void CopyFrom(EnrichedActualizationDeclarationDto declarationDto);
    }
}
