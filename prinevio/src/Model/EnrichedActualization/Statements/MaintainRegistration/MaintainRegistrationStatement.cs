/*
 * Statement for the maintain-registration question that loads from a declaration DTO and can be
 * cloned. CopyFrom sets the answer and resets the detail to its defaults. It then maps a reason
 * code to a localized label and keeps a usable start date. Finally it marks the detail modified
 * when either is present.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Res;
using prinevio.Sources.Services.EnrichedActualization.Dto;

namespace prinevio.Sources.Model.EnrichedActualization.Statements.MaintainRegistration
{
    public class MaintainRegistrationStatement : EnrichedActualizationStatement<MaintainRegistrationAnswerDetail>, IMaintainRegistrationStatement
    {
        public MaintainRegistrationStatement(string question) : base(question)
        {
        }

        public void CopyFrom(EnrichedActualizationDeclarationDto declarationDto)
        {
            // declarationDto must not be null; a null MaintainRegistration part leaves the whole
            // statement unchanged.
            var maintainRegistrationDto = declarationDto.MaintainRegistration;
            if (maintainRegistrationDto != null)
            {
                Answer = maintainRegistrationDto.Answer;
                // Defaults are loaded before the reason and date are applied. A reason code other
                // than the three matched below keeps whatever reason the defaults set.
                AnswerDetail.LoadDefaultValues();

                if (string.Equals(maintainRegistrationDto.Reason, "REPRISE_TRAVAIL"))
                {
                    AnswerDetail.Reason.Value = AppResources.EnrichedActualizationMaintainRegistrationReasonReturnToWork;
                }
                else if (string.Equals(maintainRegistrationDto.Reason, "RETRAITE"))
                {
                    AnswerDetail.Reason.Value = AppResources.EnrichedActualizationMaintainRegistrationReasonRetirement;
                }
                else if (string.Equals(maintainRegistrationDto.Reason, "AUTRE"))
                {
                    AnswerDetail.Reason.Value = AppResources.EnrichedActualizationMaintainRegistrationReasonOther;
                }

                var startDate = maintainRegistrationDto.StartDate;
                // StartDate is nullable. Null, default(DateTime) and both DateTime extremes all
                // count as no date and leave IsStartDateDefined untouched.
                if (startDate != null && startDate != default(DateTime) && startDate > DateTime.MinValue &&
                    startDate < DateTime.MaxValue)
                {
                    AnswerDetail.StartDate.Value = startDate.Value;
                    AnswerDetail.IsStartDateDefined = true;
                }

                // IsModified is true when a date was kept or the reason text is not blank, and the
                // reason text may be a default left by LoadDefaultValues.
                AnswerDetail.IsModified = AnswerDetail.IsStartDateDefined || !string.IsNullOrWhiteSpace(AnswerDetail.Reason.Value);
            }
        }

        /// <summary>
        /// Copies the question and answer, and clones AnswerDetail through its own Clone rather
        /// than sharing it.
        /// </summary>
        public IMaintainRegistrationStatement Clone()
        {
            return new MaintainRegistrationStatement(Question)
            {
                Answer = Answer,
                AnswerDetail = (MaintainRegistrationAnswerDetail) AnswerDetail.Clone()
            };
        }
    }
}
