/*
 * Converts the training-and-internship part of the special situations DTO to and from its
 * statement model. FromDto reads three declaration flags to decide which questions are shown. The
 * preloaded-training question appears only when its flag is set and the DTO actually lists
 * preloaded trainings. From those flags it picks one question label in priority order. Training
 * and internship details go through the shared special-situation assembler, and preloaded
 * trainings go through the preloaded assembler. ToDto writes a detail back only when it was
 * modified, as a dated or name-only DTO depending on whether both dates are defined.
 */
using prinevio.Sources.Services.EnrichedActualization.Assemblers.AnswerDetail.SpecialSituations;
using System.Collections.Generic;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Statements.SpecialSituations
{
    using prinevio.Sources.Model.StatusUpdate.Declaration;
    using prinevio.Sources.Model.EnrichedActualization.Declaration;
    using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
    using prinevio.Sources.Res;
    using prinevio.Sources.Services.EnrichedActualization.Dto;
    using prinevio.Sources.Services.EnrichedActualization.Dto.SpecialSituations;
    using System.Linq;
    using NormeZo.Utils.Collections;

    public class TrainingAndInternshipStatementAssembler : ITrainingAndInternshipStatementAssembler
    {
        private readonly ISpecialSituationAssembler _specialSituationAssembler;
        private readonly IPreloadedSpecialSituationAssembler _preloadedSpecialSituationAssembler;

        public TrainingAndInternshipStatementAssembler(
            ISpecialSituationAssembler specialSituationAssembler,
            IPreloadedSpecialSituationAssembler preloadedSpecialSituationAssembler)
        {
            _specialSituationAssembler = specialSituationAssembler;
            _preloadedSpecialSituationAssembler = preloadedSpecialSituationAssembler;
        }

        public ITrainingAndInternshipStatement FromDto(SpecialSituationsDto dto, IEnrichedActualizationDeclaration declaration)
        {
            if (declaration == null) return null;

            // A null dto or an empty preloaded list turns the preloaded question off even when the
            // declaration asks for it.
            var hasPreloadedTrainingQuestion = HasPreloadedTrainingQuestion(declaration.ShowSpecialSituationsPreloadedTrainingQuestion, dto?.PreloadedTrainings);
            var label = GetQuestionLabel(declaration.ShowSpecialSituationsTrainingQuestion,
                                         hasPreloadedTrainingQuestion,
                                         declaration.ShowSpecialSituationsInternshipQuestion);

            // The training and internship question flags come straight from the declaration, while
            // the preloaded one also needs data. Preloaded trainings from the dto are copied into
            // a new observable list.
            return new TrainingAndInternshipStatement(label)
            {
                HasTrainingQuestion = declaration.ShowSpecialSituationsTrainingQuestion,
                HasPreloadedTrainingQuestion = hasPreloadedTrainingQuestion,
                HasInternshipQuestion = declaration.ShowSpecialSituationsInternshipQuestion,
                Answer = dto?.TrainingAndInternshipAnswer ?? AnswerState.NOT_ANSWERED,
                Training = _specialSituationAssembler.FromDto(dto?.Training, dto?.HasTraining,
                    declaration.DeclarationPeriodStartDate, declaration.DeclarationPeriodEndDate),
                Internship = _specialSituationAssembler.FromDto(dto?.Internship, dto?.HasInternship,
                    declaration.DeclarationPeriodStartDate, declaration.DeclarationPeriodEndDate),
                PreloadedSpecialSituations = new ObservableList<prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.IPreloadedSpecialSituation>(
                    _preloadedSpecialSituationAssembler.FromDto(dto?.PreloadedTrainings))
            };
        }

        private bool HasPreloadedTrainingQuestion(bool showSpecialSituationsPreloadedTrainingQuestion, List<PreloadedTrainingDto> preloadedTrainingDtoList)
        {
            return showSpecialSituationsPreloadedTrainingQuestion && preloadedTrainingDtoList != null &&
                         preloadedTrainingDtoList.Any();
        }

        /// <summary>
        /// The preloaded label outranks all others, then both questions, then training only, then
        /// internship only. For example, training false, preloaded false and internship true gives
        /// the internship label, and all three false gives an empty label.
        /// </summary>
        private string GetQuestionLabel(bool hasTrainingQuestion, bool hasPreloadedTrainingQuestion, bool hasInternshipQuestion)
        {
            if (hasPreloadedTrainingQuestion)
            {
                return AppResources.DacPreloadedTrainingQuestionLabel;
            }
            
            if (hasTrainingQuestion && hasInternshipQuestion)
            {
                return AppResources.EnrichedActualizationSpecialSituationsTrainingAndInternshipQuestionLabel;
            }
            if (hasTrainingQuestion)
            {
                return AppResources.EnrichedActualizationSpecialSituationsTrainingQuestionLabel;
            }
            if (hasInternshipQuestion)
            {
                return AppResources.EnrichedActualizationSpecialSituationsInternshipQuestionLabel;
            }

            return string.Empty;
        }

        /// <summary>
        /// A null statement returns the passed dto unchanged, so SpecialSituationsStepAssembler can
        /// chain this call with the other statement assemblers.
        /// </summary>
        public SpecialSituationsDto ToDto(ITrainingAndInternshipStatement statement, SpecialSituationsDto specialSituationsDto = null)
        {
            if (statement == null) return specialSituationsDto;

            var dto = specialSituationsDto ?? new SpecialSituationsDto();
            dto.TrainingAndInternshipAnswer = statement.Answer;
            // A missing or unmodified training sets HasTraining to false and leaves the Training
            // field as the dto held it.
            if (statement.Training != null && statement.Training.IsModified)
            {
                dto.HasTraining = true;
                // Dates are sent only as a pair: if either date is undefined, only the name is
                // converted, so a single entered date is not written.
                if (statement.Training.IsStartDateDefined && statement.Training.IsEndDateDefined)
                {
                    dto.Training = _specialSituationAssembler.ToDto(statement.Training.Name.Value,
                        statement.Training.StartDate.Value, statement.Training.EndDate.Value);
                }
                else
                {
                    dto.Training = _specialSituationAssembler.ToDto(statement.Training.Name.Value);
                }
            }
            else
            {
                dto.HasTraining = false;
            }
            // Internship follows the same presence and date-pair rules as training above.
            if (statement.Internship != null && statement.Internship.IsModified)
            {
                dto.HasInternship = true;
                if (statement.Internship.IsStartDateDefined && statement.Internship.IsEndDateDefined)
                {
                    dto.Internship = _specialSituationAssembler.ToDto(statement.Internship.Name.Value,
                        statement.Internship.StartDate.Value, statement.Internship.EndDate.Value);
                }
                else
                {
                    dto.Internship = _specialSituationAssembler.ToDto(statement.Internship.Name.Value);
                }
            }
            else
            {
                dto.HasInternship = false;
            }
            // Preloaded trainings are written whatever the state of the two details above.
            dto.PreloadedTrainings = _preloadedSpecialSituationAssembler.ToPreloadedTrainingDto(statement.PreloadedSpecialSituations);

            return dto;
        }
    }
}
