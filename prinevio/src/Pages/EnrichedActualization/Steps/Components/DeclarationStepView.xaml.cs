/*
 * Renders one step of a declaration flow as a card whose layout, colors, icon, buttons and
 * screen-reader text follow the view model's status, editability and declaration text. The
 * constructor makes the view model the content's binding context, calls its Init, then paints the
 * edit label, the visual state and the accessibility names before it subscribes to
 * PropertyChanged, so the first render needs no change event. Each later property change reruns
 * only the refresh methods that depend on that property. Start and edit commands arrive through
 * bindable properties and are copied straight onto the buttons. Dispose unsubscribes from the view
 * model and disposes it.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Input;
using NormeZo.UIComponents.Views.ContentViews;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Res;
using Xamarin.Forms;
using NormeZo.UIComponents.Effects;
using prinevio.Sources.Utils.Accessibility;
using prinevio.Sources.Model.EnrichedActualization.Data;

namespace prinevio.Sources.Pages.EnrichedActualization.Steps.Components
{
    public partial class DeclarationStepView : UIContentView, IDisposable
    {

        #region Attributes

        /// <summary>
        /// Set once disposal has run, so a second Dispose call does nothing.
        /// </summary>
        private bool _disposed;

        #endregion


        #region Constructors

        public DeclarationStepView(IDeclarationStepViewModel viewModel)
        {
            InitializeComponent();

            Vm = viewModel;
            // Init must run before the three refresh calls below, because they read Vm values such
            // as Status, DeclarationText and StepNumber.
            Vm.Init();

            UpdateEditLabel();
            UpdateSteps();
            UpdateAccessibility();

            // Subscribing after the initial refresh means the first paint never depends on the
            // view model raising an event.
            Vm.PropertyChanged += HandleOnViewModelPropertyChanged;
        }

        #endregion


        #region Properties

        /// <summary>
        /// The change callback copies each new value onto StartButton.Command, so a command bound
        /// to StartButtonCommand reaches the inner button; a null value clears it.
        /// </summary>
        public static readonly BindableProperty StartButtonCommandProperty = BindableProperty.Create(
            nameof(StartButtonCommand),
            typeof(ICommand),
            typeof(DeclarationStepView),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((DeclarationStepView)bindable).StartButton.Command = (ICommand)newValue;
            });

        /// <summary>
        /// Same relay as for the start button, but it targets the edit button's ClickedCommand
        /// rather than Command.
        /// </summary>
        public static readonly BindableProperty EditButtonCommandProperty = BindableProperty.Create(
            nameof(EditButtonCommand),
            typeof(ICommand),
            typeof(DeclarationStepView),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((DeclarationStepView)bindable).EditButton.ClickedCommand = (ICommand)newValue;
            });

        /// <summary>
        /// The view model is kept only as the content's BindingContext, so XAML bindings inside the
        /// content and this code-behind always use the same object; the getter throws if that
        /// context is some other type.
        /// </summary>
        private IDeclarationStepViewModel Vm
        {
            get { return (IDeclarationStepViewModel)Content.BindingContext; }
            set { Content.BindingContext = value; }
        }

        public ICommand StartButtonCommand
        {
            get { return (ICommand)GetValue(StartButtonCommandProperty); }
            set { SetValue(StartButtonCommandProperty, value); }
        }

        public ICommand EditButtonCommand
        {
            get { return (ICommand)GetValue(EditButtonCommandProperty); }
            set { SetValue(EditButtonCommandProperty, value); }
        }

        #endregion


        #region Disposable

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the disposing path releases the view model; both paths set the flag, so any later
        /// call skips the body.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    // Unsubscribing before disposing removes the view model's reference to this
                    // view through the event, and setting Vm to null also clears the content's
                    // BindingContext.
                    Vm.PropertyChanged -= HandleOnViewModelPropertyChanged;
                    Vm.Dispose();
                    Vm = null;
                }

                _disposed = true;
            }
        }

        #endregion


        #region Private methods

        /// <summary>
        /// Only the text is set here; whether the label is visible is decided by the state methods.
        /// </summary>
        private void UpdateEditLabel()
        {
            EditLabel.Text = Vm.DeclarationText;
        }

        /// <summary>
        /// VALIDATE shows the validated look only when IsEditable is true; otherwise it falls back
        /// to the normal card. NORMAL and DRAFT map directly, and every other status value gets the
        /// disabled look.
        /// </summary>
        private void UpdateSteps()
        {
            switch (Vm.Status)
            {
                case EnrichedActualizationStepStatus.NORMAL:
                    SwitchToNormalState();
                    break;

                case EnrichedActualizationStepStatus.DRAFT:
                    SwitchToDraftState();
                    break;

                case EnrichedActualizationStepStatus.VALIDATE:
                    if (Vm.IsEditable)
                    {
                        SwitchToValidateState();
                    }
                    else
                    {
                        SwitchToNormalState();
                    }
                    break;

                default:
                    SwitchToDisabledState();
                    break;
            }
        }

        /// <summary>
        /// Raised card with a light shadow and a 15-unit gap below it; the edit label and edit
        /// button are hidden and only the start button shows.
        /// </summary>
        private void SwitchToNormalState()
        {
            BackgroundColor = UIConstants.BACKGROUND_COLOR;
            IsShadowVisible = true;
            ShadowOpacity = 0.1f;
            Margin = new Thickness(0, 0, 0, 15);
            Padding = new Thickness(7, 15, 15, 15);

            StackLayoutContentView.Padding = new Thickness(0);

            StepImage.Source = (ImageSource)Vm.NormalStepIcon;
            LineView.IsVisible = false;

            TitleLabel.TextColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_TEXT_COLOR;
            SubTitleLabel.TextColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_TEXT_COLOR;

            EditLabel.IsVisible = false;
            EditButton.IsVisible = false;

            StartButtonContentView.IsVisible = true;
        }

        /// <summary>
        /// Same card geometry as the normal state, but the edit label uses the edit color and
        /// appears once the declaration text is set.
        /// </summary>
        private void SwitchToDraftState()
        {
            BackgroundColor = UIConstants.BACKGROUND_COLOR;
            IsShadowVisible = true;
            ShadowOpacity = 0.1f;
            Margin = new Thickness(0, 0, 0, 15);
            Padding = new Thickness(7, 15, 15, 15);

            StackLayoutContentView.Padding = new Thickness(0);

            StepImage.Source = (ImageSource)Vm.NormalStepIcon;
            LineView.IsVisible = false;

            TitleLabel.TextColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_TEXT_COLOR;
            SubTitleLabel.TextColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_TEXT_COLOR;
            EditLabel.TextColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_EDIT_TEXT_COLOR;

            // Null, empty or whitespace-only text such as "  " keeps the label hidden.
            EditLabel.IsVisible = !string.IsNullOrWhiteSpace(Vm.DeclarationText);
            EditButton.IsVisible = false;

            StartButtonContentView.IsVisible = true;
        }

        /// <summary>
        /// Flat transparent row with no shadow and a top margin taken from the view model; the step
        /// line uses the validate color, and the start button is hidden.
        /// </summary>
        private void SwitchToValidateState()
        {
            BackgroundColor = Color.Transparent;
            ShadowOpacity = 0;
            IsShadowVisible = false;
            Margin = new Thickness(0, Vm.MarginTop, 0, 0);
            Padding = new Thickness(7, 0, 15, 0);

            // The spacing moves from the outer view's padding into 30 units of bottom padding on
            // the inner stack.
            StackLayoutContentView.Padding = new Thickness(0, 0, 0, 30);

            StepImage.Source = (ImageSource)Vm.ValidateStepIcon;
            LineView.IsVisible = Vm.IsLineVisible;
            LineView.BackgroundColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_VALIDATE_LINE_COLOR;

            TitleLabel.TextColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_TEXT_COLOR;
            SubTitleLabel.TextColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_TEXT_COLOR;
            EditLabel.TextColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_EDIT_TEXT_COLOR;

            // The edit label and the edit button appear or disappear together, so an edit action
            // is offered only when there is declaration text.
            var isEditLabelVisible = !string.IsNullOrWhiteSpace(Vm.DeclarationText);

            EditLabel.IsVisible = isEditLabelVisible;
            EditButton.IsVisible = isEditLabelVisible;

            StartButtonContentView.IsVisible = false;
        }

        /// <summary>
        /// Same geometry as the validated row, but with the disabled icon, the plain line color,
        /// disabled text colors, and every button and the edit label hidden.
        /// </summary>
        private void SwitchToDisabledState()
        {
            BackgroundColor = Color.Transparent;
            ShadowOpacity = 0;
            IsShadowVisible = false;
            Margin = new Thickness(0, Vm.MarginTop, 0, 0);
            Padding = new Thickness(7, 0, 15, 0);

            StackLayoutContentView.Padding = new Thickness(0, 0, 0, 30);

            StepImage.Source = (ImageSource)Vm.DisabledStepIcon;
            LineView.IsVisible = Vm.IsLineVisible;
            LineView.BackgroundColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_LINE_COLOR;

            TitleLabel.TextColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_TEXT_DISABLED_COLOR;
            SubTitleLabel.TextColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_TEXT_DISABLED_COLOR;
            EditLabel.TextColor = UIConstants.ENRICHED_ACTUALIZATION_STEP_TEXT_DISABLED_COLOR;

            EditLabel.IsVisible = false;
            EditButton.IsVisible = false;

            StartButtonContentView.IsVisible = false;
        }

        /// <summary>
        /// A DeclarationText change also reruns UpdateSteps, because edit label and edit button
        /// visibility in the draft and validated states depends on whether that text is blank.
        /// Title, SubTitle and StartButtonLabel feed only the accessibility names, and any other
        /// property name is ignored.
        /// </summary>
        private void HandleOnViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(IDeclarationStepViewModel.Status) ||
               args.PropertyName == nameof(IDeclarationStepViewModel.IsEditable))
            {
                UpdateSteps();
                UpdateAccessibility();
            }
            else if (args.PropertyName == nameof(IDeclarationStepViewModel.DeclarationText))
            {
                UpdateEditLabel();
                UpdateSteps();
                UpdateAccessibility();
            }
            else if (args.PropertyName == nameof(IDeclarationStepViewModel.Title) ||
                     args.PropertyName == nameof(IDeclarationStepViewModel.SubTitle) ||
                     args.PropertyName == nameof(IDeclarationStepViewModel.StartButtonLabel))
            {
                UpdateAccessibility();
            }
        }

        /// <summary>
        /// Rebuilds the spoken names of the step container and both buttons from the current view
        /// model values.
        /// </summary>
        private void UpdateAccessibility()
        {
            // The resource string is used as a format pattern, with the step number filling its
            // placeholder.
            var stepAccessibilityName = string.Format(
                AppResources.DacStepsAccessibleCurrentStep,
                Vm.StepNumber);

            var words = new List<string>
            {
                stepAccessibilityName,
                Vm.Title,
                Vm.SubTitle,
            };

            // The declaration text is read out only for an editable step, whatever its status.
            if (Vm.IsEditable)
            {
                words.Add(Vm.DeclarationText);
            }

            AccessibleStepContainer.AccessibilityName =
                AccessibleStringExtension.Join(words);
            // Traits come from the view model's accessible status, so the container's announced
            // state follows the status.
            AccessibilityEffect.SetTraits(AccessibleStepContainer, Vm.AccessibleStatus);

            // Both button names start with the step name, which keeps the buttons of different
            // steps apart when they are read aloud.
            EditButton.AccessibilityName = AccessibleStringExtension.Join
            (
                stepAccessibilityName,
                AppResources.EnrichedActualizationStepsEditButtonAccessibleLabel
            );

            StartButton.AccessibilityName = AccessibleStringExtension.Join
            (
                stepAccessibilityName,
                Vm.StartButtonLabel
            );
        }

        #endregion
    }
}
