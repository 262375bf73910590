/*
 * Translates special situation answers between DTOs and answer detail models for three groups:
 * training and internship, sick and birth, and disability and retirement. Most of the readers from
 * DTOs take a nullable hasDetail flag and the declaration period start and end dates.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.AnswerDetail.SpecialSituations
{
    public interface ISpecialSituationAssembler
    {
        TrainingAndInternshipAnswerDetail FromDto(TrainingAndInternshipDto dto,
                                                  bool? hasDetail, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate);

        /// <summary>
        /// This overload builds the training detail straight from a name and two dates, with no DTO
        /// and no hasDetail flag.
        /// </summary>
        TrainingAndInternshipAnswerDetail FromDto(string name, DateTime startDate, DateTime endDate);

        /// <summary>
        /// The start and end dates are optional and default to null.
        /// </summary>
        TrainingAndInternshipDto ToDto(string name, DateTime? startDate = null, DateTime? endDate = null);

        /// <summary>
        /// A sick and birth detail is read from either a period DTO or a start-date DTO, with a
        /// SickAndBirthAnswerDetailType argument giving its kind.
        /// </summary>
        SickAndBirthAnswerDetail FromDto(PeriodDto dto, bool? hasDetail, SickAndBirthAnswerDetailType type, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate);

        SickAndBirthAnswerDetail FromDto(StartDateDto dto, bool? hasDetail, SickAndBirthAnswerDetailType type, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate);

        /// <summary>
        /// The female and male variants each take the statement together with an existing
        /// SpecialSituationsDto, and each returns a SpecialSituationsDto.
        /// </summary>
        SpecialSituationsDto ToDtoFemale(ISickAndBirthStatement statement, SpecialSituationsDto dto);

        SpecialSituationsDto ToDtoMale(ISickAndBirthStatement statement, SpecialSituationsDto dto);

        DisabilityAndRetirementAnswerDetail FromDto(StartDateDto dto, bool? hasDetail, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate);
    }
}
