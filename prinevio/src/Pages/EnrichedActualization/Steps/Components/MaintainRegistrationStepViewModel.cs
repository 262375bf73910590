/*
 * View model for the registration-maintenance step: it mirrors the step's StepStatus from the
 * current declaration and keeps it in sync by listening for StepStatus changes after Init. Its
 * button label is fixed at construction, it never sets a declaration text, and it reports the step
 * as not editable and without a connecting line.
 */
using System.ComponentModel;
using prinevio.Sources.Model.EnrichedActualization;
using prinevio.Sources.Model.EnrichedActualization.Steps;
using prinevio.Sources.Pages.EnrichedActualization.Utils;
using prinevio.Sources.Res;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps.Components
{
    public class MaintainRegistrationStepViewModel : DeclarationStepViewModelBase
    {
        private readonly IEnrichedActualizationModel _enrichedActualizationModel;

        private bool _disposed;

        public MaintainRegistrationStepViewModel(IEnrichedActualizationModel enrichedActualizationModel)
        {
            _enrichedActualizationModel = enrichedActualizationModel;

            StartButtonLabel = AppResources.EnrichedActualizationStepsMaintainRegistrationButtonLabel;
        }

        /// <summary>
        /// Read anew from the model's CurrentDeclaration on each access rather than cached.
        /// </summary>
        private IMaintainRegistrationStep Step => _enrichedActualizationModel.CurrentDeclaration.MaintainRegistration;

        /// <summary>
        /// The number depends on whether the current declaration is the light variant, and the
        /// icons below are chosen from that number.
        /// </summary>
        public override int StepNumber => DacStepUtils.GetMaintainRegistrationStepNumber(_enrichedActualizationModel.CurrentDeclaration.IsDacLight);

        public override string Title => AppResources.EnrichedActualizationStepsMaintainRegistrationTitle;

        public override string SubTitle => AppResources.EnrichedActualizationStepsMaintainRegistrationSubTitle;

        public override string NormalStepIcon => DacStepUtils.GetNormalStepIcon(StepNumber);

        public override string DisabledStepIcon => DacStepUtils.GetDisabledStepIcon(StepNumber);

        public override bool IsEditable => false;

        public override bool IsLineVisible => false;

        public override void Init()
        {
            UpdateStatus();

            Step.PropertyChanged += HandleOnStepPropertyChanged;
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls skip unsubscribing a second time.
            if (!_disposed)
            {
                if (disposing && Step != null)
                {
                    Step.PropertyChanged -= HandleOnStepPropertyChanged;
                }

                _disposed = true;
            }

            base.Dispose(disposing);
        }

        private void UpdateStatus()
        {
            Status = Step.StepStatus;
        }

        private void HandleOnStepPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Only StepStatus changes matter here; other property notifications from the step are
            // ignored.
            if (args.PropertyName == nameof(Step.StepStatus))
            {
                UpdateStatus();
            }
        }
    }
}
