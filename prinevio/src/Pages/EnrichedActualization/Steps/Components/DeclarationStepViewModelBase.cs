/*
 * Abstract base for the view models of declaration steps: subclasses supply the step number, texts
 * and icons, and set Status, DeclarationText and StartButtonLabel through protected setters. Each
 * setter stores a value only when it differs and then raises change notifications, including for
 * the accessibility properties computed from it. Subclasses load their state and start listening
 * in Init, and Dispose routes to the overridable Dispose(bool), where they detach what Init
 * attached.
 */
using System;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Res;
using NormeZo.UIComponents.Utils.Accessibility;
using prinevio.Sources.Utils.Accessibility;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps.Components
{
    public abstract class DeclarationStepViewModelBase : ViewModelBase, IDeclarationStepViewModel
    {
        public abstract int StepNumber { get; }

        public abstract string Title { get; }

        public abstract string SubTitle { get; }

        public abstract string NormalStepIcon { get; }

        public abstract string DisabledStepIcon { get; }

        private EnrichedActualizationStepStatus _status;

        private string _declarationText;

        private string _startButtonLabel;

        /// <summary>
        /// Each step implements this to read its initial values and subscribe to model changes;
        /// nothing in this base calls it.
        /// </summary>
        public abstract void Init();

        public EnrichedActualizationStepStatus Status
        {
            get => _status;
            protected set
            {
                if (_status != value)
                {
                    _status = value;
                    RaisePropertyChanged();
                    // AccessibleStatus is computed from Status, so it needs its own notification;
                    // without it, a bound accessibility trait would keep the old value.
                    RaisePropertyChanged(() => AccessibleStatus);
                }
            }
        }

        /// <summary>
        /// Only a step in the NORMAL state is announced as a button; every other status gets no
        /// trait.
        /// </summary>
        public AccessibleTrait AccessibleStatus => Status == EnrichedActualizationStepStatus.NORMAL ? AccessibleTrait.Button : AccessibleTrait.None;

        public string DeclarationText
        {
            get => _declarationText;
            protected set
            {
                if (!string.Equals(_declarationText, value))
                {
                    _declarationText = value;
                    RaisePropertyChanged();
                }
            }
        }

        public string ValidateStepIcon => "enriched_actualization_step_validate";

        public string StartButtonLabel
        {
            get => _startButtonLabel;
            protected set
            {
                if (!string.Equals(_startButtonLabel, value))
                {
                    _startButtonLabel = value;
                    RaisePropertyChanged();
                    RaisePropertyChanged(() => AccessibleStartButtonLabel);
                }
            }
        }

        /// <summary>
        /// Recomputed on each read from the current-step phrase, formatted with StepNumber,
        /// followed by the button label, combined by the Join extension.
        /// </summary>
        public string AccessibleStartButtonLabel => new[] { string.Format(AppResources.DacStepsAccessibleCurrentStep, StepNumber), StartButtonLabel }
                                                               .Join();

        public virtual bool IsEditable => true;

        public virtual bool IsLineVisible => true;

        public virtual double MarginTop => 0;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty hook; overrides release their event subscriptions and then call this version.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        { }
    }
}
