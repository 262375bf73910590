/*
 * Models the job-search-actions sub-step. It holds a question statement and the assembler that
 * turns a declaration DTO's job-search actions into statement data. Filling from a DTO first
 * copies the assembled actions into the statement. It then sets the status from the declaration's
 * current step, and for the job-search and other-actions steps also from whether the statement
 * holds data. Equality and hash code combine status and statement.
 */
using NormeZo.Utils.Extensions.Objects;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Dto;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public class MyJobSearchActionsSubStep : EnrichedActualizationStepBase, IMyJobSearchActionsSubStep
    {
        private readonly IJobSearchActionsAssembler _statementAssembler;

        public IMyJobSearchStatement QuestionStatement { get; }

        public MyJobSearchActionsSubStep(IJobSearchActionsAssembler statementAssembler)
        {
            QuestionStatement = new MyJobSearchStatement();
            _statementAssembler = statementAssembler;
        }

        public void CopyFrom(IMyJobSearchActionsSubStep step)
        {
            // Here the status is set before the statement is copied, so its property-change
            // notification fires while the statement still holds its previous content.
            StepStatus = step.StepStatus;
            QuestionStatement.CopyFrom(step.QuestionStatement);
        }

        public void CopyFrom(EnrichedActualizationDeclarationDto declarationDto)
        {
            // When the DTO has no JobSearch part, the null-conditional passes null to the
            // assembler.
            var jobSearchActions = _statementAssembler.To(declarationDto.JobSearch?.JobSearchActions);
            QuestionStatement.CopyFrom(jobSearchActions);

            // Example: JOB_SEARCH or OTHER_ACTIONS gives VALIDATE when actions are present and
            // NORMAL when none are. SPECIAL_SITUATIONS or MAINTAIN_REGISTRATION gives VALIDATE.
            // Any other value gives DISABLED.
            switch (declarationDto.CurrentStep)
            {
                case EnrichedActualizationStepDto.OTHER_ACTIONS:
                case EnrichedActualizationStepDto.JOB_SEARCH:
                    StepStatus = QuestionStatement.HasData() ? EnrichedActualizationStepStatus.VALIDATE : EnrichedActualizationStepStatus.NORMAL;
                    break;
                case EnrichedActualizationStepDto.SPECIAL_SITUATIONS:
                case EnrichedActualizationStepDto.MAINTAIN_REGISTRATION:
                    StepStatus = EnrichedActualizationStepStatus.VALIDATE;
                    break;
                default:
                    StepStatus = EnrichedActualizationStepStatus.DISABLED;
                    break;
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj is IMyJobSearchActionsSubStep mConsultationStep)
            {
                // Matches any IMyJobSearchActionsSubStep implementation. Status is compared first,
                // then the statement.
                return mConsultationStep.StepStatus.Equals(StepStatus) && mConsultationStep.QuestionStatement.Equals(QuestionStatement);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(StepStatus, QuestionStatement);
        }
    }
}
