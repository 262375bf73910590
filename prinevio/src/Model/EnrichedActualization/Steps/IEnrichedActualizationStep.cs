/*
 * Base step contract: a settable EnrichedActualizationStepStatus, with INotifyPropertyChanged so
 * observers can subscribe to changes.
 */
using prinevio.Sources.Model.EnrichedActualization.Data;
using System.ComponentModel;

namespace prinevio.Sources.Model.EnrichedActualization.Steps
{
    public interface IEnrichedActualizationStep : INotifyPropertyChanged
    {
        EnrichedActualizationStepStatus StepStatus { get; set; }
    }
}
