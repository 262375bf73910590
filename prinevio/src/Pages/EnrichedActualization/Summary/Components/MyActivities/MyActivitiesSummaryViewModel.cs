/*
 * Builds the read-only summary of the activities step of a declaration from the enriched
 * actualization model. The constructor turns each preloaded and declared activity into a period
 * view model through the factory. Contested preloaded activities go to their own list, and every
 * other activity goes to the main list. It then sorts both lists by period and derives the flags,
 * titles, answer text and totals from their contents. All values are fixed once the constructor
 * has run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using NormeZo.Utils.Collections;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyActivities
{
    public class MyActivitiesSummaryViewModel
    {
        /// <summary>
        /// Expression-bodied, so the step number and the icon are looked up again on every read.
        /// </summary>
        private int StepNumber => DacStepUtils.GetMyActivitiesStepNumber();

        public string StepIcon => DacStepUtils.GetSummaryStepIcon(StepNumber);

        public string QuestionAnswerText { get; }

        public string ContestedActivitiesTitle { get; }

        public string ContestedActivitiesSubTitle { get; }

        public List<IPeriodViewModel> ActivityViewModels { get; }

        public List<IPeriodViewModel> ContestedActivityViewModels { get; }

        public bool HasActivities { get; }

        public bool HasContestedActivities { get; }

        public MyActivitiesIndicators Indicators { get; }

        public MyActivitiesSummaryViewModel(
            IPeriodViewModelFactory viewModelFactory,
            IActivityPeriodAnswerDetailComparator activityComparator, 
            IEnrichedActualizationModel model)
        {
            // Both lists exist even when the model has no details, so an empty step shows no items
            // and both flags are false.
            ActivityViewModels = new List<IPeriodViewModel>();
            ContestedActivityViewModels = new List<IPeriodViewModel>();

            var preloadedActivityAnswerDetails = model.CurrentDeclaration.MyActivities.QuestionStatement.SecondaryAnswerDetail;
            if(!preloadedActivityAnswerDetails.IsNullOrEmpty())
            {
                // Preloaded details are split by IsContested; the return skips adding a contested
                // item to the main list.
                preloadedActivityAnswerDetails.ForEach(activity =>
                {
                    var viewModel = viewModelFactory.Create(activity, null, false, false);

                    if (activity.IsContested)
                    {
                        ContestedActivityViewModels.Add(viewModel);
                        return;
                    }

                    ActivityViewModels.Add(viewModel);
                });
            }

            // Declared answer details all go to the main list, whatever their contested state.
            var activityAnswerDetails = model.CurrentDeclaration.MyActivities.QuestionStatement.AnswerDetail;
            if (!activityAnswerDetails.IsNullOrEmpty())
            {
                activityAnswerDetails.ForEach(activity =>
                {
                    ActivityViewModels.Add(viewModelFactory.Create(activity, null, false, false));
                });
            }

            // Sorting after both loops interleaves preloaded and declared activities in the
            // comparator's period order.
            ActivityViewModels.Sort((item1, item2) => activityComparator.Compare(item1.Period, item2.Period));
            ContestedActivityViewModels.Sort((item1, item2) => activityComparator.Compare(item1.Period, item2.Period));

            HasActivities = ActivityViewModels.Any();
            HasContestedActivities = ContestedActivityViewModels.Any();

            // The count is formatted into the label; with two contested items both strings get 2,
            // and 0 is formatted too.
            ContestedActivitiesTitle = ParameterizedStringFormater.Format(AppResources.DacSummaryPreloadedContestedActivitiesTitleLabel, ContestedActivityViewModels.Count);
            ContestedActivitiesSubTitle = ParameterizedStringFormater.Format(AppResources.DacSummaryPreloadedContestedActivitiesSubTitleLabel, ContestedActivityViewModels.Count);

            // The flag covers every item in the main list, declared ones included, not just
            // preloaded ones.
            QuestionAnswerText = BuildAnswerText(model.CurrentDeclaration.MyActivities.QuestionStatement.Answer, ActivityViewModels.Any());
            Indicators = model.CurrentDeclaration.MyActivities.QuestionStatement.TotalsIndicators;
        }

        /// <summary>
        /// An answer of NO with one uncontested activity still gives the yes label.
        /// </summary>
        private string BuildAnswerText(AnswerState answerState, bool hasUncontestedPreloadedActivities)
        {
            if (answerState == AnswerState.YES || hasUncontestedPreloadedActivities)
            {
                return AppResources.EnrichedActualizationSummaryMyActivitiesAnswerYesLabel;
            }

            return AppResources.EnrichedActualizationSummaryMyActivitiesAnswerNoLabel;
        }
    }
}
