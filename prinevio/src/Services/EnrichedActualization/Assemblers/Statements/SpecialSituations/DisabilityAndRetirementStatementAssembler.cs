/*
 * Converts the disability-and-retirement part of the special situations DTO to and from its
 * statement model. FromDto uses the user's age at the end of the declaration period to decide
 * whether the retirement question applies and to pick the matching label. It builds both details
 * through the shared special-situation assembler over the declaration period. ToDto writes the
 * answer back and turns each detail into a start-date DTO only when that detail was modified and
 * has a start date.
 */
using prinevio.Sources.Services.EnrichedActualization.Assemblers.AnswerDetail.SpecialSituations;
using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;
using System;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Statements.SpecialSituations
{
    using prinevio.Sources.Model.StatusUpdate.Declaration;
    using prinevio.Sources.Model.EnrichedActualization.Declaration;
    using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
    using prinevio.Sources.Res;
    using prinevio.Sources.Services.EnrichedActualization.Dto;
    using NormeZo.Utils.Collections;

    public class DisabilityAndRetirementStatementAssembler : IDisabilityAndRetirementStatementAssembler
    {
        private readonly ISpecialSituationAssembler _specialSituationAssembler;

        public DisabilityAndRetirementStatementAssembler(ISpecialSituationAssembler specialSituationAssembler)
        {
            _specialSituationAssembler = specialSituationAssembler;
        }

        public IDisabilityAndRetirementStatement FromDto(SpecialSituationsDto dto, IEnrichedActualizationDeclaration declaration)
        {
            // Only the declaration is required; a null dto still yields a statement answered
            // NOT_ANSWERED, with details built from null inputs.
            if (declaration == null) return null;

            // The retirement question depends on age at the declaration period's end date, not on
            // the current date.
            var hasRetirementQuestion = HasRetirementQuestion(declaration.User.BirthDate, declaration.DeclarationPeriodEndDate);
            var label = GetQuestionLabel(hasRetirementQuestion);

            // Preloaded situations start as an empty list; this assembler never fills them from
            // the DTO.
            return new DisabilityAndRetirementStatement(label)
            {
                HasRetirementQuestion = hasRetirementQuestion,
                Answer = dto?.DisabilityAndRetirementAnswer ?? AnswerState.NOT_ANSWERED,
                Disability = _specialSituationAssembler.FromDto(dto?.DisabilityPension, dto?.HasDisabilityPension,
                    declaration.DeclarationPeriodStartDate, declaration.DeclarationPeriodEndDate),
                Retirement = _specialSituationAssembler.FromDto(dto?.RetirementPension, dto?.HasRetirementPension,
                    declaration.DeclarationPeriodStartDate, declaration.DeclarationPeriodEndDate),
                PreloadedSpecialSituations = new ObservableList<prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.IPreloadedSpecialSituation>()
            };
        }

        /// <summary>
        /// Computes whole years of age at dateReference and returns true from 30 upward. The year
        /// difference drops by one when the birthday has not yet come round by the reference date.
        /// For example, someone born in June with a reference in March of the year they turn 30
        /// gives 30, then 29, so false.
        /// </summary>
        private bool HasRetirementQuestion(DateTime birthdate, DateTime dateReference)
        {
            var age = dateReference.Year - birthdate.Year;
            if (birthdate.Date > dateReference.AddYears(-age))
            {
                age--;
            }

            return age >= 30;
        }
        private string GetQuestionLabel(bool hasRetirementQuestion)
        {
            return hasRetirementQuestion
                ? AppResources.EnrichedActualizationSpecialSituationsDisabilityAndRetirementQuestionLabel
                : AppResources.EnrichedActualizationSpecialSituationsDisabilityQuestionLabel;
        }

        /// <summary>
        /// A null statement returns the passed dto, possibly null, untouched. A detail is written
        /// only when modified and with a start date; otherwise its Has flag becomes false and its
        /// pension field keeps whatever the dto held.
        /// </summary>
        public SpecialSituationsDto ToDto(IDisabilityAndRetirementStatement statement, SpecialSituationsDto specialSituationsDto = null)
        {
            if (statement == null) return specialSituationsDto;

            var dto = specialSituationsDto ?? new SpecialSituationsDto();
            dto.DisabilityAndRetirementAnswer = statement.Answer;
            if (statement.Disability != null && statement.Disability.IsModified && statement.Disability.IsStartDateDefined)
            {
                dto.HasDisabilityPension = true;
                dto.DisabilityPension = new StartDateDto
                {
                    StartDate = statement.Disability.StartDate.Value
                };
            }
            else
            {
                dto.HasDisabilityPension = false;
            }
            if (statement.Retirement != null && statement.Retirement.IsModified && statement.Retirement.IsStartDateDefined)
            {
                dto.HasRetirementPension = true;
                dto.RetirementPension = new StartDateDto
                {
                    StartDate = statement.Retirement.StartDate.Value
                };
            }
            else
            {
                dto.HasRetirementPension = false;
            }
            
            return dto;
        }
    }
}
