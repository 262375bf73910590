/*
 * Builds the summary section for a sick and birth statement: sick leaves in the first part,
 * maternity leaves in the second, and an optional contested part for preloaded leaves the user
 * disputed. After Init, the constructor fills the contested part, then the first title, then the
 * second part's visibility and title. Items for preloaded leaves come from the factory and are
 * ordered by start date. For the first part, these are merged with the items the base class builds
 * from the answer detail.
 */
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationItem;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationSection
{
    public class SickAndBirthSummarySectionViewModel : SpecialSituationSummarySectionViewModelBase<ISickAndBirthStatement, SickAndBirthAnswerDetail>
    {
        /// <summary>
        /// Kept so this class can call Create directly for each preloaded leave.
        /// </summary>
        private readonly ISpecialSituationSummaryItemViewModelFactory _specialSituationSummaryItemViewModelFactory;

        public SickAndBirthSummarySectionViewModel(ISpecialSituationSummaryItemViewModelFactory specialSituationSummaryItemViewModelFactory, ISickAndBirthStatement statement) : base(specialSituationSummaryItemViewModelFactory)
        {
            _specialSituationSummaryItemViewModelFactory = specialSituationSummaryItemViewModelFactory;
            Init(statement);
            // The contested title, subtitle and item list are built only when
            // HasContestedPreloadedLeave is true.
            IsContestedSpecialSituationVisible = Question.HasContestedPreloadedLeave;
            if (IsContestedSpecialSituationVisible)
            {
                ContestedSpecialSituationTitle = BuildContestedSpecialSituationTitle();
                ContestedSpecialSituationSubTitle = BuildContestedSpecialSituationSubTitle();
                ContestedSpecialSituationViewModels = BuildContestedSpecialSituationViewModels();
            }
            FirstSpecialSituationTitle = BuildFirstSpecialSituationTitleText();
            IsSecondSpecialSituationVisible = ShouldDisplayMaternityLeaveSection();
            if (IsSecondSpecialSituationVisible)
            {
                SecondSpecialSituationTitle = BuildSecondSpecialSituationTitleText();
            }
        }

        internal override List<ISpecialSituationSummaryItemViewModel> BuildFirstSpecialSituationViewModels()
        {
            // Each uncontested preloaded sick leave becomes one factory item. These are merged
            // with the base class's items and sorted by item StartDate, so preloaded and declared
            // entries interleave chronologically.
            return Question.UncontestedPreloadedSickLeaves
                .Select(ps=> _specialSituationSummaryItemViewModelFactory.Create(ps))
                .Concat(base.BuildFirstSpecialSituationViewModels())
                .OrderBy(vm => vm.StartDate)
                .ToList();
        }

        internal override List<ISpecialSituationSummaryItemViewModel> BuildSecondSpecialSituationViewModels()
        {
            // When any uncontested maternity leave is preloaded, only those leaves are listed, and
            // the base items are dropped. The cast assumes every SpecialSituation there is a
            // SickAndBirthAnswerDetail with a start date.
            return Question.HasUncontestedPreloadedMaternityLeave
                ? Question.UncontestedPreloadedMaternityLeaves
                .OrderBy(ps => ((SickAndBirthAnswerDetail)ps.SpecialSituation).StartDate.Value)
                .Select(ps => _specialSituationSummaryItemViewModelFactory.Create(ps))
                .ToList()
                : base.BuildSecondSpecialSituationViewModels();
        }

        private List<ISpecialSituationSummaryItemViewModel> BuildContestedSpecialSituationViewModels()
        {
            // Ordered before mapping, by the answer detail's start date, with the same cast as the
            // maternity list.
            return Question.ContestedPreloadedLeaves
                .OrderBy(ps => ((SickAndBirthAnswerDetail)ps.SpecialSituation).StartDate.Value)
                .Select(ps => _specialSituationSummaryItemViewModelFactory.Create(ps))
                .ToList();
        }

        /// <summary>
        /// Exactly one contested leave selects the singular title; any other count selects the
        /// plural one.
        /// </summary>
        private string BuildContestedSpecialSituationTitle() =>
            Question.ContestedPreloadedLeaves.Count() == 1
                ? AppResources.DacSummarySickAndBirthContestedTitleLabel
                : AppResources.DacSummarySickAndBirthMultipleContestedTitleLabel;

        private string BuildContestedSpecialSituationSubTitle() =>
            Question.ContestedPreloadedLeaves.Count() == 1
                ? AppResources.DacSummarySickAndBirthContestedSubtitleLabel
                : AppResources.DacSummarySickAndBirthMultipleContestedSubtitleLabel;

        private string BuildFirstSpecialSituationTitleText()
        {
            // Any sick leave, preloaded or modified, gives a gendered yes label. Without one, a
            // male user gets the sick-and-paternity no label. A female user gets the plain female
            // sick no label if maternity data exists, else the combined sick-and-maternity no
            // label.
            if (Question.HasUncontestedPreloadedSickLeave || Question.Sick.IsModified)
            {
                return Question.IsUserFemale ? AppResources.DacSummarySickAnswerYesFemaleLabel : AppResources.DacSummarySickAnswerYesMaleLabel;
            }

            if (!Question.IsUserFemale)
            {
                return AppResources.EnrichedActualizationSummarySickAndPaternityAnswerNoLabel;
            }

            return Question.HasUncontestedPreloadedMaternityLeave || Question.Birth.IsModified ? AppResources.DacSummarySickAnswerNoFemaleLabel : AppResources.EnrichedActualizationSummarySickAndMaternityAnswerNoLabel;
        }

        private bool ShouldDisplayMaternityLeaveSection()
        {
            // Only female users with some uncontested preloaded leave or a modified detail see
            // this part. A female user with none of these gets the combined no label from the
            // first title instead.
            return Question.IsUserFemale && (Question.HasUncontestedPreloadedLeave || Question.Birth.IsModified || Question.Sick.IsModified);
        }

        private string BuildSecondSpecialSituationTitleText()
        {
            // Uses the same maternity condition as the first title's last branch, so both parts
            // agree on whether maternity was reported.
            return Question.HasUncontestedPreloadedMaternityLeave || Question.Birth.IsModified
                ? AppResources.DacSummaryMaternityAnswerYesLabel
                : AppResources.DacSummaryMaternityAnswerNoLabel;
        }

        /// <summary>
        /// These map the base class's generic first and second slots to the sick and birth details.
        /// </summary>
        internal override SickAndBirthAnswerDetail FirstSpecialSituation => Question.Sick;
        internal override SickAndBirthAnswerDetail SecondSpecialSituation => Question.Birth;
    }
}
