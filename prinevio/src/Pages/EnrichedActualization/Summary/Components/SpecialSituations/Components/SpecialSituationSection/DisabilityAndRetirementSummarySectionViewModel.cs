/*
 * Builds the summary section for a disability and retirement statement, with disability as the
 * first part and retirement as the second. The constructor passes the statement to Init, then
 * derives the visibility flags and titles from Question. The two item-list overrides each return
 * either an empty list or one item, depending on whether that answer detail is modified. This
 * section never shows a contested part.
 */
using System.Collections.Generic;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement;
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationItem;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.SpecialSituations.Components.SpecialSituationSection
{
    public class DisabilityAndRetirementSummarySectionViewModel : SpecialSituationSummarySectionViewModelBase<IDisabilityAndRetirementStatement, DisabilityAndRetirementAnswerDetail>
    {
        public DisabilityAndRetirementSummarySectionViewModel(ISpecialSituationSummaryItemViewModelFactory specialSituationSummaryItemViewModelFactory, IDisabilityAndRetirementStatement statement) : base(specialSituationSummaryItemViewModelFactory)
        {
            // Init is called before every other step because all the Build methods and both
            // properties below read Question.
            Init(statement);
            IsSecondSpecialSituationVisible =  BuildIsSecondSpecialSituationVisible();
            // Fixed to false because this section has no contested leaves to list.
            IsContestedSpecialSituationVisible = false;
            FirstSpecialSituationTitle = BuildFirstSpecialSituationTitleText();
            // The second title is assigned only when the retirement part is visible; otherwise it
            // is left unset here.
            if (IsSecondSpecialSituationVisible)
            {
                SecondSpecialSituationTitle = BuildSecondSpecialSituationTitleText();
            }
        }

        internal override List<ISpecialSituationSummaryItemViewModel> BuildFirstSpecialSituationViewModels()
        {
            var specialSituationSummaryItemViewModels = new List<ISpecialSituationSummaryItemViewModel>();

            // An unmodified disability detail gives an empty list. A modified one gives one item,
            // whose date text formats StartDate.Value, so a modified detail is assumed to carry a
            // start date.
            if (Question.Disability.IsModified)
            {
                specialSituationSummaryItemViewModels.Add(new SpecialSituationSummaryItemViewModel
                {
                    DetailsText = AppResources.EnrichedActualizationDisabilityDetailText,
                    DatesText = string.Format(AppResources.EnrichedActualizationDisabilityDateText,
                        Question.Disability.StartDate.Value)
                });
            }
            return specialSituationSummaryItemViewModels;
        }

        internal override List<ISpecialSituationSummaryItemViewModel> BuildSecondSpecialSituationViewModels()
        {
            var specialSituationSummaryItemViewModels = new List<ISpecialSituationSummaryItemViewModel>();

            // Mirrors the disability list for the retirement detail, with the same assumption that
            // a modified detail has a start date.
            if (Question.Retirement.IsModified)
            {
                specialSituationSummaryItemViewModels.Add(new SpecialSituationSummaryItemViewModel
                {
                    DetailsText = AppResources.EnrichedActualizationRetirementDetailText,
                    DatesText = string.Format(AppResources.EnrichedActualizationRetirementDateText,
                        Question.Retirement.StartDate.Value)
                });
            }
            return specialSituationSummaryItemViewModels;
        }

        private bool BuildIsSecondSpecialSituationVisible()
        {
            // Both conditions must hold. For example, an answer of NO hides the retirement part
            // even when HasRetirementQuestion is true.
            return Question.HasRetirementQuestion && Question.Answer == AnswerState.YES;
        }

        private string BuildFirstSpecialSituationTitleText()
        {
            // A YES answer picks the disability yes or no label from the modified flag. Any other
            // answer falls through to a "no" label: the combined disability-and-retirement one
            // when a retirement question exists, else the disability-only one.
            if (Question.Answer == AnswerState.YES)
            {
                return Question.Disability.IsModified
                    ? AppResources.EnrichedActualizationSummaryDisabilityAnswerYesLabel
                    : AppResources.EnrichedActualizationSummaryDisabilityAnswerNoLabel;
            }

            return Question.HasRetirementQuestion
                ? AppResources.EnrichedActualizationSummaryDisabilityAndRetirementAnswerNoLabel
                : AppResources.EnrichedActualizationSummaryDisabilityAnswerNoLabel;
        }

        private string BuildSecondSpecialSituationTitleText()
        {
            // Called only when the second part is visible, so the answer is already YES here.
            return Question.Retirement.IsModified
                 ? AppResources.EnrichedActualizationSummaryRetirementAnswerYesLabel
                 : AppResources.EnrichedActualizationSummaryRetirementAnswerNoLabel;
        }

        /// <summary>
        /// These map the base class's generic first and second slots to the disability and
        /// retirement details.
        /// </summary>
        internal override DisabilityAndRetirementAnswerDetail FirstSpecialSituation => Question.Disability;
        internal override DisabilityAndRetirementAnswerDetail SecondSpecialSituation => Question.Retirement;
    }
}
