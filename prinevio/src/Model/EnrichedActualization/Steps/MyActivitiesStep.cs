/*
 * Models the my-activities step. Its one question statement is built from the answer-detail
 * assembler, the preloaded-activity assembler and the comparator handed in by the factory. It is
 * filled either from another step, or from a user, a declaration DTO and the declaration period.
 * In the second case its status comes from the declaration's current step and from whether the
 * statement holds data. Equality and hashing use the statement and the status.
 */
using NormeZo.Utils.Extensions.Objects;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using System;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public class MyActivitiesStep : EnrichedActualizationStepBase, IMyActivitiesStep
    {
        public MyActivitiesStep(IActivityPeriodAnswerDetailAssembler answerDetailAssembler, IPreloadedActivityAssembler preloadedActivityAssembler, IActivityPeriodAnswerDetailComparator answerDetailsComparator)
        {
            QuestionStatement = new MyActivitiesStatement(answerDetailAssembler, preloadedActivityAssembler, answerDetailsComparator, Res.AppResources.EnrichedActualizationMyActivitiesQuestionLabel);
        }

        public IMyActivitiesStatement QuestionStatement { get; }

        public void CopyFrom(IMyActivitiesStep step)
        {
            QuestionStatement.CopyFrom(step.QuestionStatement);
            // Status is copied after the statement, and setting it raises a property-change
            // notification.
            StepStatus = step.StepStatus;
        }

        public void CopyFrom(IDacUser user, EnrichedActualizationDeclarationDto declarationDto, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate)
        {
            // The statement is filled before the status is chosen, because the status test below
            // asks it whether it now has data.
            QuestionStatement.CopyFrom(user, declarationDto, declarationPeriodStartDate, declarationPeriodEndDate);
            var currentStep = declarationDto.CurrentStep;
            // Example: with current step MY_ACTIVITIES, answers present give VALIDATE and none
            // give NORMAL. Any other current step gives VALIDATE, so this method never makes the
            // step DISABLED.
            switch (currentStep)
            {
                case EnrichedActualizationStepDto.MY_ACTIVITIES:
                    StepStatus = QuestionStatement.HasData() ? EnrichedActualizationStepStatus.VALIDATE : EnrichedActualizationStepStatus.NORMAL;
                    break;
                default:
                    StepStatus = EnrichedActualizationStepStatus.VALIDATE;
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
            // Matches any IMyActivitiesStep implementation whose statement and status equal this
            // one's.
            if (obj is IMyActivitiesStep myActivitiesStep)
            {
                return myActivitiesStep.QuestionStatement.Equals(QuestionStatement) && myActivitiesStep.StepStatus.Equals(StepStatus);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(QuestionStatement, StepStatus);
        }
    }
}
