/*
 * Builds the read-only summary of the job-search step from the current declaration in the enriched
 * actualization model. The constructor first builds category cells by matching the declaration's
 * answers against the job-search referential. It then decides whether the other-actions step is
 * shown. Only when that step is shown does it fill in the confidence-level label, the
 * has-other-actions label and the separator flag. When the step is hidden, those flags stay false
 * and the labels stay null.
 */
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.MyJobSearchReferential;
using prinevio.Sources.Model.EnrichedActualization.Statements;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyJobSearch;
using prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.Utils;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Category;
using prinevio.Sources.Res;
using System.Collections.Generic;
using NormeZo.Utils.Converters;
using System.Linq;
using prinevio.Sources.Pages.EnrichedActualization.Utils;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch
{
    public class MyJobSearchSummaryViewModel
    {
        /// <summary>
        /// Maps the other-actions yes/no answer to its summary label. A null answer is handled by
        /// the caller before this mapper is used.
        /// </summary>
        private static readonly Mapper<bool?, string> _otherActionsToSummaryMapper = new Mapper<bool?, string> {
            { false, Res.AppResources.DacSummaryMyOtherActionsNoLabel },
            { true, Res.AppResources.DacSummaryMyOtherActionsYesLabel }
        };

        private readonly IEnrichedActualizationModel _enrichedActualizationModel;
        private readonly IJobSearchCategoryViewModelFactory _categoryViewModelFactory;

        /// <summary>
        /// Gives one summary label for each of the six confidence levels, including the choice not
        /// to answer.
        /// </summary>
        private static readonly Mapper<ConfidenceLevel, string> _confidenceLevelToSummaryMapper = new Mapper<ConfidenceLevel, string>
        {
            { ConfidenceLevel.Highest, Res.AppResources.DacSummaryMyOtherActionsConfidenceLevel1Label },
            { ConfidenceLevel.High, Res.AppResources.DacSummaryMyOtherActionsConfidenceLevel2Label },
            { ConfidenceLevel.Average, Res.AppResources.DacSummaryMyOtherActionsConfidenceLevel3Label },
            { ConfidenceLevel.Low, Res.AppResources.DacSummaryMyOtherActionsConfidenceLevel4Label },
            { ConfidenceLevel.NotAtAll, Res.AppResources.DacSummaryMyOtherActionsConfidenceLevel5Label },
            { ConfidenceLevel.DoNotWishToAnswer, Res.AppResources.DacSummaryMyOtherActionsConfidenceLevel6Label }
        };

        public int StepNumber => DacStepUtils.GetMyJobSearchStepNumber();
        public string StepIcon => DacStepUtils.GetSummaryStepIcon(StepNumber);
        /// <summary>
        /// Set once in the constructor and never rebuilt, so the summary does not follow later
        /// changes to the declaration.
        /// </summary>
        public IEnumerable<IJobSearchCategoryViewModel> CategoryCells { get; private set; }
        public bool HasCells { get; private set; }
        public bool IsOtherActionsStepVisible { get; }

        public bool IsConfidenceLevelVisible { get; private set; }
        public string ConfidenceLevelLabel { get; private set; }
        public bool IsOtherActionsVisible { get; private set; }
        public string HasOtherActionsLabel { get; private set; }
        public bool IsOtherActionsSeparatorVisible { get; private set; }

        public MyJobSearchSummaryViewModel(
            IEnrichedActualizationModel enrichedActualizationModel,
            IJobSearchCategoryViewModelFactory categoryViewModelFactory)
        {
            _enrichedActualizationModel = enrichedActualizationModel;
            _categoryViewModelFactory = categoryViewModelFactory;

            // Both fields must be assigned before this call, because building the cells reads the
            // model and uses the factory.
            InitMyJobSearchSection();

            IsOtherActionsStepVisible = MyJobSearchUtils.IsMyOtherActionsPageVisible(enrichedActualizationModel.CurrentDeclaration);

            if (IsOtherActionsStepVisible)
            {
                InitMyOtherActionsSection();
            }
        }

        private void InitMyJobSearchSection()
        {
            CategoryCells = GetCategoryCells();
            HasCells = CategoryCells.Any();
        }

        private void InitMyOtherActionsSection()
        {
            // Each sub-question is controlled separately by the declaration's own flags. Hidden
            // ones keep a null label.
            IsConfidenceLevelVisible = _enrichedActualizationModel.CurrentDeclaration.ShowConfidenceLevelQuestion;
            if (IsConfidenceLevelVisible)
            {
                ConfidenceLevel confidenceLevel = _enrichedActualizationModel.CurrentDeclaration.MyOtherActions.QuestionStatement.AnswerDetail.ConfidenceLevel;
                // Passes string.Empty as the fallback for a level that has no entry in the mapper.
                ConfidenceLevelLabel = _confidenceLevelToSummaryMapper.ToOrDefault(confidenceLevel, string.Empty);
            }

            IsOtherActionsVisible = _enrichedActualizationModel.CurrentDeclaration.ShowMyOtherActionsQuestion;
            if (IsOtherActionsVisible)
            {
                bool? hasOtherActions = _enrichedActualizationModel.CurrentDeclaration.MyOtherActions.QuestionStatement.AnswerDetail.HasOtherActions;
                // An unanswered question (null) yields an empty label rather than going through
                // the mapper.
                HasOtherActionsLabel = hasOtherActions != null ? _otherActionsToSummaryMapper.To(hasOtherActions) : string.Empty;
            }

            // The separator sits between the two answers, so it is shown only when both are
            // visible. For example, if confidence is shown but other actions is hidden, the flag
            // is false.
            IsOtherActionsSeparatorVisible = IsOtherActionsVisible
                                             && IsConfidenceLevelVisible;
        }

        private IEnumerable<IJobSearchCategoryViewModel> GetCategoryCells()
        {
            IMyJobSearchStatement myJobSearchStatement = _enrichedActualizationModel.CurrentDeclaration.MyJobSearchActions.QuestionStatement;
            IDictionary<string, IReferentialDetail> myJobSearchReferential = _enrichedActualizationModel.MyJobSearchReferential.Categories;

            var categoryCells = new List<IJobSearchCategoryViewModel>();

            // A null answer set produces an empty list, which later makes HasCells false.
            if (myJobSearchStatement.AnswerDetail != null)
            {
                foreach (var detail in myJobSearchStatement.AnswerDetail)
                {
                    // Answers whose key has no entry in the referential are dropped without an
                    // error. For example, if answers have keys A and B and the referential has
                    // only A, one cell is produced.
                    if (myJobSearchReferential.TryGetValue(
                            detail.Key,
                            out IReferentialDetail categDetail))
                    {
                        // Each cell pairs the answer value with its referential category details.
                        // Cells follow the enumeration order of AnswerDetail.
                        categoryCells.Add(_categoryViewModelFactory.Create(
                                detail.Value,
                                categDetail));
                    }
                }
            }

            return categoryCells;
        }
    }
}
