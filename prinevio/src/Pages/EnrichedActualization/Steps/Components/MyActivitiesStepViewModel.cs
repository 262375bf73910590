/*
 * View model for the activities step: after Init it mirrors the step's status, builds a summary
 * text counting the declared activities, and picks a start or continue button label. It keeps
 * these current by listening to the step, its question statement and both answer-detail
 * collections, and Dispose detaches the same four handlers. Status and button label change
 * together on StepStatus changes, while the summary is recomputed on answer, modification or
 * collection changes.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Steps;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps.Components
{
    public class MyActivitiesStepViewModel : DeclarationStepViewModelBase
    {
        private readonly IEnrichedActualizationModel _enrichedActualizationModel;

        private bool _disposed;

        public MyActivitiesStepViewModel(IEnrichedActualizationModel enrichedActualizationModel)
        {
            _enrichedActualizationModel = enrichedActualizationModel;
        }

        private IMyActivitiesStep Step => _enrichedActualizationModel.CurrentDeclaration.MyActivities;

        public override int StepNumber => DacStepUtils.GetMyActivitiesStepNumber();

        public override string Title => AppResources.EnrichedActualizationStepsMyActivitiesTitle;

        public override string SubTitle => AppResources.EnrichedActualizationStepsMyActivitiesSubTitle;

        public override string NormalStepIcon => DacStepUtils.GetNormalStepIcon(StepNumber);

        public override string DisabledStepIcon => DacStepUtils.GetDisabledStepIcon(StepNumber);

        /// <summary>
        /// 15 here, where the base default is 0.
        /// </summary>
        public override double MarginTop => 15;

        public override void Init()
        {
            UpdateStatus();
            UpdateDeclarationText();
            UpdateStartButtonLabel();
            // Initial values are set before subscribing, so the first state comes from Init itself
            // and later ones from the handlers.
            Step.PropertyChanged += HandleOnStepPropertyChanged;
            Step.QuestionStatement.PropertyChanged += HandleOnStatementPropertyChanged;
            Step.QuestionStatement.AnswerDetail.CollectionChanged += HandleOnAnswerDetailCollectionChanged;
            Step.QuestionStatement.SecondaryAnswerDetail.CollectionChanged += HandleOnAnswerDetailCollectionChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Unsubscription runs at most once, guarded by _disposed, and only when disposing
                // is true.
                if (disposing && Step != null)
                {
                    Step.PropertyChanged -= HandleOnStepPropertyChanged;
                    Step.QuestionStatement.PropertyChanged -= HandleOnStatementPropertyChanged;
                    Step.QuestionStatement.AnswerDetail.CollectionChanged -= HandleOnAnswerDetailCollectionChanged;
                    Step.QuestionStatement.SecondaryAnswerDetail.CollectionChanged -= HandleOnAnswerDetailCollectionChanged;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        private void UpdateStatus()
        {
            Status = Step.StepStatus;
        }

        private void UpdateDeclarationText()
        {
            DeclarationText = GetDeclarationText();
        }

        private string GetDeclarationText()
        {
            // A NO answer shows no summary at all; any other answer state falls through to
            // counting.
            if (Step.QuestionStatement.Answer == AnswerState.NO)
            {
                return string.Empty;
            }

            // Every item of AnswerDetail counts, but from SecondaryAnswerDetail only items whose
            // IsContested is false; for example, 2 primary items plus 3 secondary items with 1
            // contested gives 4.
            var countActivities = Step.QuestionStatement.AnswerDetail.Count
                                + Step.QuestionStatement.SecondaryAnswerDetail.Where(item => item.IsContested == false).Count();

            // Zero activities with a non-NO answer shows the without-activities label instead of a
            // formatted count.
            if (countActivities == 0)
            {
                return AppResources.EnrichedActualizationStepsMyActivitiesAnswerWithoutActivitiesLabel;
            }

            return ParameterizedStringFormater.Format(AppResources.EnrichedActualizationStepsMyActivitiesAnswerWithActivitiesLabel, countActivities);
        }

        private void UpdateStartButtonLabel()
        {
            // A DRAFT step offers the continue label; every other status offers the start label.
            if (Step.StepStatus == EnrichedActualizationStepStatus.DRAFT)
            {
                StartButtonLabel = AppResources.EnrichedActualizationStepsMyActivitiesContinueButtonLabel;
            }
            else
            {
                StartButtonLabel = AppResources.EnrichedActualizationStepsMyActivitiesStartButtonLabel;
            }
        }

        private void HandleOnStepPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(Step.StepStatus))
            {
                UpdateStatus();
                UpdateStartButtonLabel();
            }
        }

        private void HandleOnStatementPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Changes to Answer or IsModified trigger a recount; other statement properties are
            // ignored.
            if (args.PropertyName == nameof(Step.QuestionStatement.Answer) ||
                args.PropertyName == nameof(Step.QuestionStatement.IsModified))
            {
                UpdateDeclarationText();
            }
        }

        /// <summary>
        /// Shared by both collections; any kind of change, including a reset, triggers a full
        /// recount.
        /// </summary>
        private void HandleOnAnswerDetailCollectionChanged(object sender, NotifyCollectionChangedEventArgs args)
        {
            UpdateDeclarationText();
        }
    }
}
