/*
 * Configures the training-and-internship summary section from a statement and the isDacLight flag,
 * with training as the first situation and internship as the second. The constructor stores its
 * own factory and the flag before calling Init, because the overridden
 * BuildFirstSpecialSituationViewModels reads both while Init runs. It then decides whether the
 * contested block, the two situation blocks and the whole section are visible. Titles are set only
 * for blocks that are visible, so hidden blocks keep null titles.
 */
using System.Collections.Generic;
using NormeZo.Utils.Formaters;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationItem;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationSection
{
    public class TrainingAndInternshipSummarySectionViewModel :
        SpecialSituationSummarySectionViewModelBase<ITrainingAndInternshipStatement, TrainingAndInternshipAnswerDetail>
    {
        private readonly ISpecialSituationSummaryItemViewModelFactory _specialSituationSummaryItemViewModelFactory;
        private readonly bool _isDacLight;

        public TrainingAndInternshipSummarySectionViewModel(
            ISpecialSituationSummaryItemViewModelFactory specialSituationSummaryItemViewModelFactory,
            ITrainingAndInternshipStatement statement,
            bool isDacLight)
            : base(specialSituationSummaryItemViewModelFactory)
        {
            _specialSituationSummaryItemViewModelFactory = specialSituationSummaryItemViewModelFactory;
            _isDacLight = isDacLight;
            Init(statement);

            // The contested block needs both isDacLight and at least one contested preloaded
            // training. Its title, subtitle and items are built only in that case, so otherwise
            // they stay null.
            IsContestedSpecialSituationVisible = _isDacLight && statement.HasContestedPreloadedTraining;
            if (IsContestedSpecialSituationVisible)
            {
                ContestedSpecialSituationTitle = BuildContestedSpecialSituationTitle();
                ContestedSpecialSituationSubTitle = BuildContestedSpecialSituationSubTitle();
                ContestedSpecialSituationViewModels = BuildContestedSpecialSituationViewModels();
            }
            IsFirstSpecialSituationVisible = statement.HasTrainingQuestion || statement.HasPreloadedTrainingQuestion;
            IsSecondSpecialSituationVisible = BuildIsSecondSpecialSituationVisible();
            // The section is visible when either block is. For example, with a training question
            // but no internship question, the first flag is true and the second is false, so the
            // section shows.
            IsSectionVisible = IsFirstSpecialSituationVisible || IsSecondSpecialSituationVisible;
            if (IsFirstSpecialSituationVisible)
            {
                FirstSpecialSituationTitle = _isDacLight
                    ? BuildFirstSpecialSituationTitleTextForDacLight()
                    : BuildFirstSpecialSituationTitleText();
            }
            if (IsSecondSpecialSituationVisible)
            {
                SecondSpecialSituationTitle = BuildSecondSpecialSituationTitleText();
            }
        }

        private string BuildContestedSpecialSituationTitle()
        {
            // Both contested texts pass the count of contested trainings as the format parameter,
            // and each call enumerates the sequence again.
            return ParameterizedStringFormater.Format(AppResources.DacSummaryTrainingContestedTitleLabel, Question.ContestedPreloadedTraining.Count());
        }

        private string BuildContestedSpecialSituationSubTitle()
        {
            return ParameterizedStringFormater.Format(AppResources.DacSummaryTrainingContestedSubtitleLabel, Question.ContestedPreloadedTraining.Count());
        }

        private List<ISpecialSituationSummaryItemViewModel> BuildContestedSpecialSituationViewModels()
        {
            // Items are sorted by start date. Each contested item must wrap a
            // TrainingAndInternshipAnswerDetail, or the cast throws InvalidCastException.
            return Question.ContestedPreloadedTraining.OrderBy(ps => ((TrainingAndInternshipAnswerDetail) ps.SpecialSituation).StartDate.Value)
                                                      .Select(ps =>
                                                          _specialSituationSummaryItemViewModelFactory.Create(ps))
                                                      .ToList();
        }

        private string BuildFirstSpecialSituationTitleText()
        {
            // With a YES answer, the label depends on whether the training answer was modified and
            // whether a preloaded training question exists, giving four cases. An unmodified
            // training still gets one of the "No" labels.
            if (Question.Answer == AnswerState.YES)
            {
                if (Question.Training.IsModified)
                {
                    return Question.HasPreloadedTrainingQuestion ? AppResources.DacSummaryTrainingAnswerYesWithPreloadedTrainingLabel : AppResources.EnrichedActualizationSummaryTrainingAnswerYesLabel;
                }
                return Question.HasPreloadedTrainingQuestion ? AppResources.DacSummaryTrainingAnswerNoWithPreloadedTrainingLabel : AppResources.EnrichedActualizationSummaryTrainingAnswerNoLabel;
            }
            // Without YES, having both a training and an internship question selects the combined
            // "No" label. Otherwise the preloaded-question check picks between the two single "No"
            // labels.
            return Question.HasTrainingQuestion && Question.HasInternshipQuestion
                ? AppResources.EnrichedActualizationSummaryTrainingAndInternshipAnswerNoLabel
                : Question.HasPreloadedTrainingQuestion ? AppResources.DacSummaryTrainingAnswerNoWithPreloadedTrainingLabel : AppResources.EnrichedActualizationSummaryTrainingAnswerNoLabel;
        }

        private string BuildFirstSpecialSituationTitleTextForDacLight()
        {
            // Any uncontested preloaded training takes precedence over the answer-based title.
            if (Question.HasUncontestedPreloadedTraining)
            {
                return AppResources.DacSummaryHasUncontestedPreloadedTrainingLabel;
            }
            if (Question.Answer == AnswerState.YES)
            {
                return Question.Training.IsModified ? AppResources.EnrichedActualizationSummaryTrainingAnswerYesLabel : AppResources.EnrichedActualizationSummaryTrainingAnswerNoLabel;
            }
            return Question.HasTrainingQuestion && Question.HasInternshipQuestion
                ? AppResources.EnrichedActualizationSummaryTrainingAndInternshipAnswerNoLabel
                : AppResources.EnrichedActualizationSummaryTrainingAnswerNoLabel;
        }

        internal override List<ISpecialSituationSummaryItemViewModel> BuildFirstSpecialSituationViewModels()
        {
            // With isDacLight, uncontested preloaded trainings are merged with the entered
            // training (if modified) and sorted by StartDate. OrderBy is stable, so on equal dates
            // the preloaded items stay ahead of the entered one. Without the flag, only the base
            // result is used.
            return _isDacLight ?
                Question.UncontestedPreloadedTraining.Select(ps => _specialSituationSummaryItemViewModelFactory.Create(ps))
                    .Concat(base.BuildFirstSpecialSituationViewModels())
                    .OrderBy(vm => vm.StartDate).ToList() :
                base.BuildFirstSpecialSituationViewModels();
        }

        private string BuildSecondSpecialSituationTitleText()
        {
            if (Question.Answer == AnswerState.YES)
            {
                return Question.Internship.IsModified ? AppResources.EnrichedActualizationSummaryInternshipAnswerYesLabel : AppResources.EnrichedActualizationSummaryInternshipAnswerNoLabel;
            }
            return AppResources.EnrichedActualizationSummaryInternshipAnswerNoLabel;
        }

        private bool BuildIsSecondSpecialSituationVisible()
        {
            if (!Question.HasInternshipQuestion)
            {
                return false;
            }

            // This condition is equivalent to a YES answer or no training question. For example, a
            // NO answer with both questions present hides the internship block, while a NO answer
            // with only an internship question shows it.
            return Question.Answer == AnswerState.YES || Question.Answer != AnswerState.YES && !Question.HasTrainingQuestion;
        }

        /// <summary>
        /// These properties supply the base class's two situations from Question, so they can be
        /// read only after Init has stored the statement.
        /// </summary>
        internal override TrainingAndInternshipAnswerDetail FirstSpecialSituation => Question.Training;

        internal override TrainingAndInternshipAnswerDetail SecondSpecialSituation => Question.Internship;
    }
}
