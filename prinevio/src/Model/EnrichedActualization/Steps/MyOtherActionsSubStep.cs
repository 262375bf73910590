/*
 * Models the other-actions sub-step. Its question statement comes from the injected statement
 * factory and is filled from another sub-step, or from the other actions in a declaration DTO's
 * job-search part via the assembler. Its status depends only on the declaration's current step,
 * not on whether data is present. Equality and hash code use the question statement alone.
 */
using NormeZo.Utils.Extensions.Objects;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyOtherActions;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.MyJobSearch;
using prinevio.Sources.Services.EnrichedActualization.Dto;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public class MyOtherActionsSubStep : EnrichedActualizationStepBase, IMyOtherActionsSubStep
    {
        private readonly IMyOtherActionsAssembler _statementAssembler;

        public MyOtherActionsSubStep(IMyOtherActionsStatementFactory statementFactory, IMyOtherActionsAssembler statementAssembler)
        {
            _statementAssembler = statementAssembler;
            // The statement is obtained from the factory rather than built directly, so the
            // factory decides its concrete type.
            QuestionStatement = statementFactory.Create();
        }

        public IMyOtherActionsStatement QuestionStatement { get; }

        public void CopyFrom(IMyOtherActionsSubStep step)
        {
            QuestionStatement.CopyFrom(step.QuestionStatement);
            StepStatus = step.StepStatus;
        }

        public void CopyFrom(EnrichedActualizationDeclarationDto declarationDto)
        {
            // A DTO without a JobSearch part sends null to the assembler through the
            // null-conditional.
            var myOtherActions = _statementAssembler.To(declarationDto.JobSearch?.OtherActions);
            QuestionStatement.CopyFrom(myOtherActions);
            // Unlike the job-search sub-step, JOB_SEARCH and OTHER_ACTIONS give NORMAL even when
            // actions exist. SPECIAL_SITUATIONS or MAINTAIN_REGISTRATION give VALIDATE, and
            // anything else gives DISABLED.
            switch (declarationDto.CurrentStep)
            {
                case EnrichedActualizationStepDto.OTHER_ACTIONS:
                case EnrichedActualizationStepDto.JOB_SEARCH:
                    StepStatus = EnrichedActualizationStepStatus.NORMAL;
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

            // StepStatus takes no part here, so two sub-steps with equal statements but different
            // statuses compare equal. GetHashCode uses the same single field and stays consistent
            // with this.
            if (obj is IMyOtherActionsSubStep myMyOtherActionsSubStep)
            {
                return myMyOtherActionsSubStep.QuestionStatement.Equals(QuestionStatement);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(QuestionStatement);
        }

    }
}
