/*
 * Shared base for the declaration steps. It holds the step status and calls the inherited
 * OnPropertyChanged on each assignment, so views bound to a step follow status changes.
 */
using prinevio.Sources.Model.EnrichedActualization.Data;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public abstract class EnrichedActualizationStepBase : PeModelBase, IEnrichedActualizationStep
    {
        private EnrichedActualizationStepStatus _stepStatus;

        public EnrichedActualizationStepStatus StepStatus
        {
            get
            {
                return _stepStatus;
            }

            set
            {
                _stepStatus = value;
                // The notification is raised on every set, even when the new status equals the old
                // one.
                OnPropertyChanged(nameof(StepStatus));
            }
        }
    }
}
