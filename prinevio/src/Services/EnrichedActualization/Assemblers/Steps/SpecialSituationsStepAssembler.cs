/*
 * Builds the special situations step from its DTO and turns the step's three statements back into
 * one DTO. FromDto has each statement assembler read the same dto and declaration, then sets the
 * step status from which step is current. ToDto starts from a fresh DTO and passes it through the
 * three statement assemblers in turn, each adding its own fields.
 */
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Statements.SpecialSituations;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Steps
{
    using prinevio.Sources.Model.EnrichedActualization.Declaration;
    using prinevio.Sources.Model.EnrichedActualization.Data;
    using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
    using prinevio.Sources.Model.EnrichedActualization.Steps;
    using prinevio.Sources.Services.EnrichedActualization.Dto;
    using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;

    public class SpecialSituationsStepAssembler : ISpecialSituationsStepAssembler
    {
        private readonly ITrainingAndInternshipStatementAssembler _trainingAndInternshipStatementAssembler;
        private readonly ISickAndBirthStatementAssembler _sickAndBirthStatementAssembler;
        private readonly IDisabilityAndRetirementStatementAssembler _disabilityAndRetirementStatementAssembler;

        public SpecialSituationsStepAssembler(
            ITrainingAndInternshipStatementAssembler trainingAndInternshipStatementAssembler,
            ISickAndBirthStatementAssembler sickAndBirthStatementAssembler,
            IDisabilityAndRetirementStatementAssembler disabilityAndRetirementStatementAssembler)
        {
            _trainingAndInternshipStatementAssembler = trainingAndInternshipStatementAssembler;
            _sickAndBirthStatementAssembler = sickAndBirthStatementAssembler;
            _disabilityAndRetirementStatementAssembler = disabilityAndRetirementStatementAssembler;
        }

        public ISpecialSituationsStep FromDto(SpecialSituationsDto dto,
            EnrichedActualizationStepDto currentStep, IEnrichedActualizationDeclaration declaration)
        {
            // All three statements are built before the status switch because it reads their data.
            var specialSituationsStep = new SpecialSituationsStep
            {
                TrainingAndInternshipStatement = _trainingAndInternshipStatementAssembler.FromDto(dto, declaration),
                SickAndBirthStatement = _sickAndBirthStatementAssembler.FromDto(dto, declaration),
                DisabilityAndRetirementStatement = _disabilityAndRetirementStatementAssembler.FromDto(dto, declaration),
            };

            // When this is the current step, any statement holding data makes it DRAFT, otherwise
            // NORMAL. When MAINTAIN_REGISTRATION is current the status is VALIDATE, and any other
            // current step gives DISABLED.
            specialSituationsStep.StepStatus = currentStep switch
            {
                EnrichedActualizationStepDto.SPECIAL_SITUATIONS => 
                    specialSituationsStep.TrainingAndInternshipStatement.HasData()
                        || specialSituationsStep.SickAndBirthStatement.HasData()
                        || specialSituationsStep.DisabilityAndRetirementStatement.HasData()
                    ? EnrichedActualizationStepStatus.DRAFT
                    : EnrichedActualizationStepStatus.NORMAL,
                EnrichedActualizationStepDto.MAINTAIN_REGISTRATION => EnrichedActualizationStepStatus.VALIDATE,
                _ => EnrichedActualizationStepStatus.DISABLED,
            };

            return specialSituationsStep;
        }

        public SpecialSituationsDto ToDto(
            ITrainingAndInternshipStatement trainingAndInternshipStatement,
            ISickAndBirthStatement sickAndBirthStatement,
            IDisabilityAndRetirementStatement disabilityAndRetirementStatement)
        {
            // Each call's return value is the dto passed to the next call, because the sickness
            // assembler returns another assembler's result rather than its input. A null statement
            // leaves the dto as it was.
            var dto = new SpecialSituationsDto();
            dto = _trainingAndInternshipStatementAssembler.ToDto(trainingAndInternshipStatement, dto);
            dto = _sickAndBirthStatementAssembler.ToDto(sickAndBirthStatement, dto);
            dto = _disabilityAndRetirementStatementAssembler.ToDto(disabilityAndRetirementStatement, dto);

            return dto;
        }
    }
}
