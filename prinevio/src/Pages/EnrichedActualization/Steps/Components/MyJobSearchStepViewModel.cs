/*
 * View model for the job-search step: after Init it mirrors the step's status, shows how many
 * questions are completed, and chooses a start or continue label. It listens to StepStatus changes
 * on the step and to the question statement's AnswerDetailChanged event, and Dispose removes both
 * handlers. The completed count itself comes from the statement's GetCountCompleted.
 */
using System;
using System.ComponentModel;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Statements;
using prinevio.Sources.Model.EnrichedActualization.Steps;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps.Components
{
    public class MyJobSearchStepViewModel : DeclarationStepViewModelBase
    {
        private readonly IEnrichedActualizationModel _enrichedActualizationModel;

        private bool _disposed;

        public MyJobSearchStepViewModel(IEnrichedActualizationModel enrichedActualizationModel)
        {
            _enrichedActualizationModel = enrichedActualizationModel;
        }

        /// <summary>
        /// Typed as the job-search actions sub-step and read from CurrentDeclaration on every
        /// access.
        /// </summary>
        private IMyJobSearchActionsSubStep Step => _enrichedActualizationModel.CurrentDeclaration.MyJobSearchActions;

        public override int StepNumber => DacStepUtils.GetMyJobSearchStepNumber();

        public override string Title => AppResources.EnrichedActualizationStepsMyJobSearchTitle;

        public override string SubTitle => AppResources.EnrichedActualizationStepsMyJobSearchSubTitle;

        public override string NormalStepIcon => DacStepUtils.GetNormalStepIcon(StepNumber);

        public override string DisabledStepIcon => DacStepUtils.GetDisabledStepIcon(StepNumber);

        public override void Init()
        {
            UpdateStatus();
            UpdateDeclarationText();
            UpdateStartButtonLabel();
            Step.PropertyChanged += HandleOnStepPropertyChanged;
            // AnswerDetailChanged is a plain event rather than a property notification, so every
            // raise triggers a recount.
            Step.QuestionStatement.AnswerDetailChanged += HandleOnStatementAnswerDetailChanged;
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                // Runs the unsubscription at most once, and only for an explicit Dispose.
                if (disposing && Step != null)
                {
                    Step.PropertyChanged -= HandleOnStepPropertyChanged;
                    Step.QuestionStatement.AnswerDetailChanged -= HandleOnStatementAnswerDetailChanged;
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
            // If the step, its statement or its AnswerDetail is null, the summary is an empty
            // string.
            if (Step?.QuestionStatement?.AnswerDetail != null)
            {
                int count = Step.QuestionStatement.GetCountCompleted();
                // Zero completed answers shows the no-completed label; otherwise, for example, a
                // count of 3 is passed to the parameterized formatter with the completed label.
                return count == 0 ? AppResources.DacMyJobSearchNoCompletedQuestionsLabel
                                  : ParameterizedStringFormater.Format(AppResources.DacMyJobSearchCompletedQuestionsLabel, count);
            }

            return string.Empty;
        }

        private void UpdateStartButtonLabel()
        {
            // DRAFT selects the continue label; any other status selects the start label.
            if (Step.StepStatus == EnrichedActualizationStepStatus.DRAFT)
            {
                StartButtonLabel = AppResources.EnrichedActualizationStepsMyJobSearchContinueButtonLabel;
            }
            else
            {
                StartButtonLabel = AppResources.EnrichedActualizationStepsMyJobSearchStartButtonLabel;
            }
        }

        private void HandleOnStepPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Status and label both depend on StepStatus, so they are refreshed together.
            if (args.PropertyName == nameof(Step.StepStatus))
            {
                UpdateStatus();
                UpdateStartButtonLabel();
            }
        }

        /// <summary>
        /// Ignores its arguments and rebuilds the summary text.
        /// </summary>
        private void HandleOnStatementAnswerDetailChanged(object sender, EventArgs args)
        {
            UpdateDeclarationText();
        }
    }
}
