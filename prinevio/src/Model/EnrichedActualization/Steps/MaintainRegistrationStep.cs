/*
 * Models the maintain-registration step: one question whose label is adapted to the user's gender
 * and whose answer detail covers the declaration period. The step is filled either from another
 * step of the same kind or from a declaration DTO. In the DTO case its status follows the
 * declaration's current step. Equality and hash code are both built from the question statement
 * and the status.
 */
using System;
using NormeZo.Utils.Extensions.Objects;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public class MaintainRegistrationStep : EnrichedActualizationStepBase, IMaintainRegistrationStep
    {
        public MaintainRegistrationStep(DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate, Gender userGender)
        {
            // The resource label goes through FormatGenderString so the wording matches userGender
            // before the statement is created around it.
            var questionLabel = StringUtils.FormatGenderString(Res.AppResources.EnrichedActualizationMaintainRegistrationQuestionLabel, userGender);
            QuestionStatement = new MaintainRegistrationStatement(questionLabel);
            QuestionStatement.AnswerDetail.DeclarationPeriodStartDate = declarationPeriodStartDate;
            QuestionStatement.AnswerDetail.DeclarationPeriodEndDate = declarationPeriodEndDate;
            // Defaults are loaded last, after both period dates are set on the answer detail.
            QuestionStatement.AnswerDetail.LoadDefaultValues();
        }

        public IMaintainRegistrationStatement QuestionStatement { get; }

        public void CopyFrom(IMaintainRegistrationStep step)
        {
            QuestionStatement.CopyFrom(step.QuestionStatement);
            // The status is copied after the statement, and its property-change notification fires
            // once the statement already holds the copied content.
            StepStatus = step.StepStatus;
        }

        public void CopyFrom(EnrichedActualizationDeclarationDto declarationDto)
        {
            QuestionStatement.CopyFrom(declarationDto);
            var currentStep = declarationDto.CurrentStep;
            // The step is NORMAL only while the declaration's current step is
            // MAINTAIN_REGISTRATION. Every other current step makes it DISABLED.
            switch (currentStep)
            {
                case EnrichedActualizationStepDto.MAINTAIN_REGISTRATION:
                    StepStatus = EnrichedActualizationStepStatus.NORMAL;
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
            // Any IMaintainRegistrationStep implementation can compare equal, not only this class,
            // provided both statement and status match.
            if (obj is IMaintainRegistrationStep myMaintainRegistrationStep)
            {
                return myMaintainRegistrationStep.QuestionStatement.Equals(QuestionStatement) && myMaintainRegistrationStep.StepStatus.Equals(StepStatus);
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(QuestionStatement, StepStatus);
        }
    }
}
