/*
 * View model for the special-situations step: after Init it mirrors the step's status, summarizes
 * how many special situations are declared, and picks a start or continue label. The step holds
 * three statements, each with two answer details, plus a collection of preloaded situations;
 * AddListeners subscribes to all of them and RemoveListeners detaches the same handlers on
 * Dispose. StepStatus changes refresh status and label, while statement, detail and collection
 * changes rebuild the summary. Whether preloaded situations count depends on the declaration's
 * light flag.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Steps;
using prinevio.Sources.Model.StatusUpdate.Declaration;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps.Components
{
    public class SpecialSituationsStepViewModel : DeclarationStepViewModelBase
    {
        private readonly IEnrichedActualizationModel _enrichedActualizationModel;

        private bool _disposed;

        public SpecialSituationsStepViewModel(IEnrichedActualizationModel enrichedActualizationModel)
        {
            _enrichedActualizationModel = enrichedActualizationModel;
        }

        private ISpecialSituationsStep Step => _enrichedActualizationModel.CurrentDeclaration.SpecialSituations;

        /// <summary>
        /// Whether the declaration is the light variant decides this step's number, which in turn
        /// selects the icons.
        /// </summary>
        public override int StepNumber => DacStepUtils.GetSpecialSituationsStepNumber(_enrichedActualizationModel.CurrentDeclaration.IsDacLight);

        public override string Title => AppResources.EnrichedActualizationStepsSpecialSituationsTitle;

        public override string SubTitle => AppResources.EnrichedActualizationStepsSpecialSituationsSubTitle;

        public override string NormalStepIcon => DacStepUtils.GetNormalStepIcon(StepNumber);

        public override string DisabledStepIcon => DacStepUtils.GetDisabledStepIcon(StepNumber);

        public override void Init()
        {
            UpdateStatus();
            UpdateDeclarationText();
            UpdateStartButtonLabel();
            // Values are computed before listeners are attached, so Init produces the first state
            // and the handlers only deal with later changes.
            AddListeners();
        }

        protected override void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing && Step != null)
                {
                    // Runs only once and only for an explicit Dispose; it removes exactly the
                    // handlers AddListeners attached.
                    RemoveListeners();
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Every subscription here has a matching removal in RemoveListeners; adding one without
        /// the other leaves this view model attached to the model after Dispose.
        /// </summary>
        private void AddListeners()
        {
            Step.PropertyChanged += HandleOnStepPropertyChanged;

            Step.TrainingAndInternshipStatement.PropertyChanged += HandleOnStatementPropertyChanged;
            // The detail objects of all three statements share one handler, which reacts only to
            // IsModified.
            Step.TrainingAndInternshipStatement.Training.PropertyChanged += HandleOnAnswerDetailPropertyChanged;
            Step.TrainingAndInternshipStatement.Internship.PropertyChanged += HandleOnAnswerDetailPropertyChanged;

            Step.SickAndBirthStatement.PropertyChanged += HandleOnStatementPropertyChanged;
            Step.SickAndBirthStatement.Sick.PropertyChanged += HandleOnAnswerDetailPropertyChanged;
            Step.SickAndBirthStatement.Birth.PropertyChanged += HandleOnAnswerDetailPropertyChanged;
            // Preloaded situations arrive as a collection, so any add, remove or reset triggers a
            // recount.
            Step.SickAndBirthStatement.PreloadedSpecialSituations.CollectionChanged += HandleOnPreloadedCollectionChanged;

            Step.DisabilityAndRetirementStatement.PropertyChanged += HandleOnStatementPropertyChanged;
            Step.DisabilityAndRetirementStatement.Disability.PropertyChanged += HandleOnAnswerDetailPropertyChanged;
            Step.DisabilityAndRetirementStatement.Retirement.PropertyChanged += HandleOnAnswerDetailPropertyChanged;
        }

        /// <summary>
        /// Mirrors AddListeners handler for handler.
        /// </summary>
        private void RemoveListeners()
        {
            Step.PropertyChanged -= HandleOnStepPropertyChanged;

            Step.TrainingAndInternshipStatement.PropertyChanged -= HandleOnStatementPropertyChanged;
            Step.TrainingAndInternshipStatement.Training.PropertyChanged -= HandleOnAnswerDetailPropertyChanged;
            Step.TrainingAndInternshipStatement.Internship.PropertyChanged -= HandleOnAnswerDetailPropertyChanged;

            Step.SickAndBirthStatement.PropertyChanged -= HandleOnStatementPropertyChanged;
            Step.SickAndBirthStatement.Sick.PropertyChanged -= HandleOnAnswerDetailPropertyChanged;
            Step.SickAndBirthStatement.Birth.PropertyChanged -= HandleOnAnswerDetailPropertyChanged;
            Step.SickAndBirthStatement.PreloadedSpecialSituations.CollectionChanged -= HandleOnPreloadedCollectionChanged;

            Step.DisabilityAndRetirementStatement.PropertyChanged -= HandleOnStatementPropertyChanged;
            Step.DisabilityAndRetirementStatement.Disability.PropertyChanged -= HandleOnAnswerDetailPropertyChanged;
            Step.DisabilityAndRetirementStatement.Retirement.PropertyChanged -= HandleOnAnswerDetailPropertyChanged;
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
            // The summary appears when any statement is answered other than NO or when uncontested
            // preloaded leave exists; the || chain stops at the first true condition.
            if (Step.TrainingAndInternshipStatement.Answer != AnswerState.NO ||
                Step.SickAndBirthStatement.Answer != AnswerState.NO ||
                Step.SickAndBirthStatement.HasUncontestedPreloadedLeave ||
                Step.DisabilityAndRetirementStatement.Answer != AnswerState.NO)
            {
                // Sums the declared situations and the uncontested preloaded ones, the latter
                // depending on the light flag; for example, 2 declared plus 1 preloaded gives 3
                // for the not-empty label.
                var countSpecialSituations = Step.GetCountSpecialSituations() + Step.GetCountPreloadedNotContested(_enrichedActualizationModel.CurrentDeclaration.IsDacLight);

                // A qualifying state with a total of zero shows the empty label rather than no
                // text.
                return countSpecialSituations == 0 ? AppResources.EnrichedActualizationStepsSpecialSituationsEmptyLabel
                                                   : ParameterizedStringFormater.Format(AppResources.EnrichedActualizationStepsSpecialSituationsNotEmptyLabel, countSpecialSituations);
            }

            // All three answers are NO and there is no uncontested preloaded leave, so there is no
            // summary.
            return string.Empty;
        }

        private void UpdateStartButtonLabel()
        {
            // DRAFT selects the continue label; every other status selects the start label.
            if (Step.StepStatus == EnrichedActualizationStepStatus.DRAFT)
            {
                StartButtonLabel = AppResources.EnrichedActualizationStepsSpecialSituationsContinueButtonLabel;
            }
            else
            {
                StartButtonLabel = AppResources.EnrichedActualizationStepsSpecialSituationsStartButtonLabel;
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
            // nameof yields only the last identifier, "Answer" or "IsModified", so this check
            // matches those properties on any of the three statements, not just training and
            // internship.
            if (args.PropertyName == nameof(Step.TrainingAndInternshipStatement.Answer) ||
                args.PropertyName == nameof(Step.TrainingAndInternshipStatement.IsModified))

            {
                UpdateDeclarationText();
            }
        }

        private void HandleOnAnswerDetailPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Likewise this compares against "IsModified", so it fires for all six answer details.
            if (args.PropertyName == nameof(Step.TrainingAndInternshipStatement.Training.IsModified))
            {
                UpdateDeclarationText();
            }
        }

        private void HandleOnPreloadedCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Ignores the event arguments and rebuilds the summary from scratch.
            UpdateDeclarationText();
        }
    }
}
