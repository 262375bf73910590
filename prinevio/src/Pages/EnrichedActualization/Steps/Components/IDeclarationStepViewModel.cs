/*
 * Describes one step in the declaration steps list. It holds the step's status and accessible
 * status, number and texts, three icons for normal, disabled and validated states, and its start
 * button label. It also holds layout values such as line visibility and top margin.
 */
using System;
using System.ComponentModel;
using prinevio.Sources.Model.EnrichedActualization.Data;
using NormeZo.UIComponents.Utils.Accessibility;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps.Components
{
    /// <summary>
    /// Raises property change notifications and is disposable, so its owner has to dispose it.
    /// </summary>
    public interface IDeclarationStepViewModel : INotifyPropertyChanged, IDisposable
    {
        EnrichedActualizationStepStatus Status { get; }
        AccessibleTrait AccessibleStatus { get; }
        int StepNumber { get; }
        string Title { get; }
        string SubTitle { get; }
        string DeclarationText { get; }
        string NormalStepIcon { get; }
        string DisabledStepIcon { get; }
        string ValidateStepIcon { get; }
        string StartButtonLabel { get; }
        bool IsEditable { get; }
        bool IsLineVisible { get; }
        double MarginTop { get; }

        void Init();
    }
}
