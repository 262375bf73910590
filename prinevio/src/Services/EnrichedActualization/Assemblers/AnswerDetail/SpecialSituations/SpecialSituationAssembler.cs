// ReSharper disable CheckNamespace

using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Services.EnrichedActualization.Dto;
using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.AnswerDetail.SpecialSituations
{
    /// <summary>
    ///     Le SpecialSituationAssembler.
    /// </summary>
    /// <seealso cref="ISpecialSituationAssembler" />
    public class SpecialSituationAssembler : ISpecialSituationAssembler
    {
        ////////////////////////////////////////////////////////////////////////////////////////////////
        // TrainingAndInternshipAnswerDetail
        ////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        ///     Instancie un nouveau détail de situation spéciale en formation et stage à partir d'un dto.
        /// </summary>
        /// <param name="dto">Le dto.</param>
        /// <param name="hasDetail">Le drapeau indiquant si il y a un details.</param>
        /// <param name="declarationPeriodStartDate">La date de début de la période de déclaration.</param>
        /// <param name="declarationPeriodEndDate">La date de fin de la période de déclaration.</param>
        /// <returns>Le détail de situation spéciale en formation et stage.</returns>
        public TrainingAndInternshipAnswerDetail FromDto(
            TrainingAndInternshipDto dto,
            bool? hasDetail,
            DateTime declarationPeriodStartDate,
            DateTime declarationPeriodEndDate)
        {
            // The declaration period bounds are set before LoadDefaultValues so that any defaults
            // derived from them see the real period.
            var result = new TrainingAndInternshipAnswerDetail
            {
                DeclarationPeriodStartDate = declarationPeriodStartDate,
                DeclarationPeriodEndDate = declarationPeriodEndDate
            };

            // Defaults are loaded first; the dto values below overwrite them only for fields that
            // pass the checks.
            result.LoadDefaultValues();

            // A null hasDetail is treated like false: the detail keeps its defaults and IsModified
            // stays false.
            if (dto != null && hasDetail.HasValue && hasDetail.Value)
            {
                if (dto.Period != null)
                {
                    var date = dto.Period.StartDate;
                    // default(DateTime) equals DateTime.MinValue, so the default check and the
                    // strict MinValue bound reject the same value; MaxValue is also rejected as a
                    // "no date" sentinel.
                    if (date.HasValue && date != default(DateTime) && date > DateTime.MinValue &&
                        date < DateTime.MaxValue)
                    {
                        // The Is...Defined flag is the only record that a date came from the dto;
                        // callers check it rather than the date value, which may hold a default.
                        result.StartDate.Value = date.Value;
                        result.IsStartDateDefined = true;
                    }

                    date = dto.Period.EndDate;
                    if (date.HasValue && date != default(DateTime) && date > DateTime.MinValue &&
                        date < DateTime.MaxValue)
                    {
                        result.EndDate.Value = date.Value;
                        result.IsEndDateDefined = true;
                    }
                }

                // Name is copied even when null, so a null name from the dto overwrites any
                // default name.
                result.Name.Value = dto.Name;
                // IsModified is set even when neither date passed the checks, so a detail can be
                // modified with no dates defined.
                result.IsModified = true;
            }

            return result;
        }

        /// <inheritdoc />
        public TrainingAndInternshipAnswerDetail FromDto(string name, DateTime startDate, DateTime endDate)
        {
            // Unlike the dto overload, no declaration period is set and no defaults are loaded, so
            // undefined dates keep whatever the constructor gives.
            var result = new TrainingAndInternshipAnswerDetail();

            if (startDate != default(DateTime) && startDate > DateTime.MinValue && startDate < DateTime.MaxValue)
            {
                result.StartDate.Value = startDate;
                result.IsStartDateDefined = true;
            }

            if (endDate != default(DateTime) && endDate > DateTime.MinValue && endDate < DateTime.MaxValue)
            {
                result.EndDate.Value = endDate;
                result.IsEndDateDefined = true;
            }

            // The result is always marked modified, whatever the dates were.
            result.Name.Value = name;
            result.IsModified = true;

            return result;
        }

        /// <summary>
        ///     Converti les détail en situation spéciale en formation et stage en la liste de Dto.
        /// </summary>
        /// <param name="name">Nom.</param>
        /// <param name="startDate">Date de début.</param>
        /// <param name="endDate">Date de fin.</param>
        /// <returns>
        ///     La liste de dto.
        /// </returns>
        public TrainingAndInternshipDto ToDto(string name, DateTime? startDate = null, DateTime? endDate = null)
        {
            var dto = new TrainingAndInternshipDto
            {
                Name = name
            };

            // A period is sent only when both bounds are given; a lone start or end date is
            // dropped rather than sent half-filled.
            if (startDate.HasValue && endDate.HasValue)
            {
                dto.Period = new PeriodDto
                {
                    StartDate = new DateTime?(startDate.Value),
                    EndDate = new DateTime?(endDate.Value)
                };
            }

            return dto;
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////
        // SickAndBirthAnswerDetail
        ////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        ///     Instancie un nouveau détail de situation spéciale en maladie et maternité à partir d'un dto.
        /// </summary>
        /// <param name="dto">Le dto.</param>
        /// <param name="hasDetail">Le drapeau indiquant si il y a un details.</param>
        /// <param name="type">Le type du détail de situation spéciale.</param>
        /// <param name="declarationPeriodStartDate">La date de début de la période de déclaration.</param>
        /// <param name="declarationPeriodEndDate">La date de fin de la période de déclaration.</param>
        /// <returns>Le détail de situation spéciale en formation et stage.</returns>
        public SickAndBirthAnswerDetail FromDto(
            PeriodDto dto,
            bool? hasDetail,
            SickAndBirthAnswerDetailType type,
            DateTime declarationPeriodStartDate,
            DateTime declarationPeriodEndDate)
        {
            var result = new SickAndBirthAnswerDetail
            {
                Type = type,
                DeclarationPeriodStartDate = declarationPeriodStartDate,
                DeclarationPeriodEndDate = declarationPeriodEndDate
            };

            result.LoadDefaultValues();

            // IsModified is set below whether or not either date is valid, once the dto is present
            // and hasDetail is true.
            if (dto != null && hasDetail.HasValue && hasDetail.Value)
            {
                var date = dto.StartDate;
                if (date.HasValue && date != default(DateTime) && date.Value > DateTime.MinValue &&
                    date.Value < DateTime.MaxValue)
                {
                    result.StartDate.Value = date.Value;
                    result.IsStartDateDefined = true;
                }

                date = dto.EndDate;
                if (date.HasValue && date != default(DateTime) && date.Value > DateTime.MinValue &&
                    date.Value < DateTime.MaxValue)
                {
                    result.EndDate.Value = date.Value;
                    result.IsEndDateDefined = true;
                }

                result.IsModified = true;
            }

            return result;
        }

        /// <summary>
        ///     Instancie un nouveau détail de situation spéciale en maladie et maternité à partir d'un dto.
        /// </summary>
        /// <param name="dto">Le dto.</param>
        /// <param name="hasDetail">Le drapeau indiquant si il y a un details.</param>
        /// <param name="type">Le type du détail de situation spéciale.</param>
        /// <param name="declarationPeriodStartDate">La date de début de la période de déclaration.</param>
        /// <param name="declarationPeriodEndDate">La date de fin de la période de déclaration.</param>
        /// <returns>Le détail de situation spéciale en maladie et maternité.</returns>
        public SickAndBirthAnswerDetail FromDto(
            StartDateDto dto,
            bool? hasDetail,
            SickAndBirthAnswerDetailType type,
            DateTime declarationPeriodStartDate,
            DateTime declarationPeriodEndDate)
        {
            var result = new SickAndBirthAnswerDetail
            {
                Type = type,
                DeclarationPeriodStartDate = declarationPeriodStartDate,
                DeclarationPeriodEndDate = declarationPeriodEndDate
            };

            result.LoadDefaultValues();

            if (dto != null && hasDetail.HasValue && hasDetail.Value)
            {
                // StartDate here is a non-nullable DateTime, so the only "missing" markers are the
                // default and the MinValue/MaxValue sentinels.
                if (dto.StartDate != default(DateTime) && dto.StartDate > DateTime.MinValue &&
                    dto.StartDate < DateTime.MaxValue)
                {
                    result.StartDate.Value = dto.StartDate;
                    result.IsStartDateDefined = true;
                    // In this overload IsModified is set only when a valid start date was read, so
                    // an invalid date leaves the detail unmodified.
                    result.IsModified = true;
                }
            }

            return result;
        }

        /// <summary>
        ///     Ajoute les détail en situation spéciale en maladie et maternité d'un Femme au dto.
        /// </summary>
        /// <param name="statement">La déclaration du détail de situation spéciale.</param>
        /// <param name="dto">Le dto.</param>
        /// <returns>
        ///     Le dto spécial situation.
        /// </returns>
        public SpecialSituationsDto ToDtoFemale(ISickAndBirthStatement statement, SpecialSituationsDto dto)
        {
            // The answer is copied before the details, so it is sent even when no leave period
            // qualifies.
            dto.SickAndBirthFemaleAnswer = statement.Answer;
            // A sick leave is sent only when it is modified and both its dates are defined; a
            // half-filled period sends HasSickLeaveFemale false.
            if (statement.Sick != null && statement.Sick.IsModified && statement.Sick.IsStartDateDefined &&
                statement.Sick.IsEndDateDefined)
            {
                dto.HasSickLeaveFemale = true;
                dto.SickLeaveFemale = new PeriodDto
                {
                    StartDate = new DateTime?(statement.Sick.StartDate.Value),
                    EndDate = new DateTime?(statement.Sick.EndDate.Value)
                };
            }
            else
            {
                // The flag is reset explicitly because the dto is passed in and may carry a value
                // from an earlier call; SickLeaveFemale itself is left as it was.
                dto.HasSickLeaveFemale = false;
            }

            // Maternity leave needs only a start date, matching the StartDateDto read back in
            // FromDto.
            if (statement.Birth != null && statement.Birth.IsModified && statement.Birth.IsStartDateDefined)
            {
                dto.HasMaternityLeave = true;
                dto.MaternityLeave = new StartDateDto
                {
                    StartDate = statement.Birth.StartDate.Value
                };
            }
            else
            {
                dto.HasMaternityLeave = false;
            }

            return dto;
        }

        /// <summary>
        ///     Ajoute les détail en situation spéciale en maladie d'un Homme au dto.
        /// </summary>
        /// <param name="statement">La déclaration du détail de situation spéciale.</param>
        /// <param name="dto">Le dto.</param>
        /// <returns>
        ///     Le dto spécial situation.
        /// </returns>
        public SpecialSituationsDto ToDtoMale(ISickAndBirthStatement statement, SpecialSituationsDto dto)
        {
            // The male variant has no Has... flag, so when the sick period does not qualify
            // SickLeaveMale is simply left unchanged on the passed-in dto.
            dto.SickLeaveMaleAnswer = statement.Answer;
            if (statement.Sick != null && statement.Sick.IsModified && statement.Sick.IsStartDateDefined &&
                statement.Sick.IsEndDateDefined)
            {
                dto.SickLeaveMale = new PeriodDto
                {
                    StartDate = new DateTime?(statement.Sick.StartDate.Value),
                    EndDate = new DateTime?(statement.Sick.EndDate.Value)
                };
            }

            return dto;
        }

        ////////////////////////////////////////////////////////////////////////////////////////////////
        // DisabilityAndRetirementAnswerDetail
        ////////////////////////////////////////////////////////////////////////////////////////////////

        /// <summary>
        ///     Instancie un nouveau détail de situation spéciale en invalidité et retraite à partir d'un dto.
        /// </summary>
        /// <param name="dto">Le dto.</param>
        /// <param name="hasDetail">Le drapeau indiquant si il y a un details.</param>
        /// <param name="declarationPeriodStartDate">La date de début de la période de déclaration.</param>
        /// <param name="declarationPeriodEndDate">La date de fin de la période de déclaration.</param>
        /// <returns>Le détail de situation spéciale en invalidité et retraite.</returns>
        public DisabilityAndRetirementAnswerDetail FromDto(
            StartDateDto dto,
            bool? hasDetail,
            DateTime declarationPeriodStartDate,
            DateTime declarationPeriodEndDate)
        {
            var result = new DisabilityAndRetirementAnswerDetail
            {
                DeclarationPeriodStartDate = declarationPeriodStartDate,
                DeclarationPeriodEndDate = declarationPeriodEndDate
            };

            result.LoadDefaultValues();

            // As with the sick and birth start-date overload, IsModified is set only when the
            // start date is valid.
            if (dto != null && hasDetail.HasValue && hasDetail.Value)
            {
                if (dto.StartDate != default(DateTime) && dto.StartDate > DateTime.MinValue &&
                    dto.StartDate < DateTime.MaxValue)
                {
                    result.StartDate.Value = dto.StartDate;
                    result.IsStartDateDefined = true;
                    result.IsModified = true;
                }
            }

            return result;
        }
    }
}
