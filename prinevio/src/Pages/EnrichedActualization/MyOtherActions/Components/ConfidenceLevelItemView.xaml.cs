/*
 * Shows one selectable confidence-level option in Xamarin.Forms by switching between a selected
 * and a non-selected child layout according to IsSelected. Text is copied into both layouts, and
 * SelectCommand is wired to the non-selected layout only, with ConfidenceLevel as its parameter.
 * The property-changed callbacks on Text, IsSelected and SelectCommand re-run the matching Update
 * methods, and the constructor runs every one of them once. ConfidenceLevelItemViewModel holds a
 * level, a label and a command, and raises change notification for IsSelected.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.MyOtherActions.Components
{
    public partial class ConfidenceLevelItemView : StackLayout
    {
        /// <summary>
        /// This property has no change callback, so a new ConfidenceLevel reaches the command
        /// parameter only the next time UpdateComponentCommand runs, for example when SelectCommand
        /// changes.
        /// </summary>
        public static readonly BindableProperty ConfidenceLevelProperty = BindableProperty.Create(
            nameof(ConfidenceLevel),
            typeof(ConfidenceLevel),
            typeof(ConfidenceLevelItemView),
            ConfidenceLevel.Unknown,
            defaultBindingMode: BindingMode.TwoWay
        );

        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(ConfidenceLevelItemView),
            null,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((ConfidenceLevelItemView)bindable).UpdateComponentText();
                ((ConfidenceLevelItemView)bindable).UpdateComponentAccessibility();
            }
        );

        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(
            nameof(IsSelected),
            typeof(bool),
            typeof(ConfidenceLevelItemView),
            false,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((ConfidenceLevelItemView)bindable).UpdateComponentSelectionState();
                ((ConfidenceLevelItemView)bindable).UpdateComponentAccessibility();
            }
        );

        public static readonly BindableProperty SelectCommandProperty = BindableProperty.Create(
            nameof(SelectCommand),
            typeof(ICommand),
            typeof(ConfidenceLevelItemView),
            null,
            defaultBindingMode: BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((ConfidenceLevelItemView)bindable).UpdateComponentCommand();
            }
        );

        public ConfidenceLevelItemView()
        {
            // InitializeComponent must run first because the Update methods write to the named
            // child views. Change callbacks do not fire for default values, so the calls after it
            // apply the defaults.
            InitializeComponent();
            UpdateComponentText();
            UpdateComponentSelectionState();
            UpdateComponentCommand();
            UpdateComponentAccessibility();
        }

        private void UpdateComponentText()
        {
            SelectedText.Text = Text;
            NonSelectedText.Text = Text;
        }

        private void UpdateComponentSelectionState()
        {
            SelectedView.IsVisible = IsSelected;
            NonSelectedView.IsVisible = !IsSelected;
        }

        private void UpdateComponentCommand()
        {
            // Only the non-selected layout gets the command, so tapping an option that is already
            // selected does not invoke it again.
            NonSelectedView.ClickedCommand = SelectCommand;
            NonSelectedView.ClickedCommandParameter = ConfidenceLevel;
        }

        private void UpdateComponentAccessibility()
        {
            // The suffix marks the selected state for screen readers. For example, Text "Élevé"
            // gives the name "Élevé, sélectionné" when selected and just "Élevé" otherwise.
            string accessibilityName = IsSelected ? $"{Text}, sélectionné" : Text;
            // Only the currently visible layout gets a name and is put in the accessible tree. The
            // hidden one keeps whatever settings it had before.
            if (IsSelected)
            {
                AutomationProperties.SetName(SelectedView, accessibilityName);
                AutomationProperties.SetIsInAccessibleTree(SelectedView, true);
            }
            else
            {
                NonSelectedView.AccessibilityName = accessibilityName;
                NonSelectedView.IsInAccessibleTree = true;
            }
        }

        public ConfidenceLevel ConfidenceLevel
        {
            get => (ConfidenceLevel)GetValue(ConfidenceLevelProperty);
            set => SetValue(ConfidenceLevelProperty, value);
        }

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public bool IsSelected
        {
            get => (bool)GetValue(IsSelectedProperty);
            set => SetValue(IsSelectedProperty, value);
        }

        public ICommand SelectCommand
        {
            get => (ICommand)GetValue(SelectCommandProperty);
            set => SetValue(SelectCommandProperty, value);
        }
    }

    public class ConfidenceLevelItemViewModel : ViewModelBase
    {
        private bool _isSelected = false;

        public ConfidenceLevelItemViewModel(ConfidenceLevel confidenceLevel, string label, ICommand selectCommand)
        {
            ConfidenceLevel = confidenceLevel;
            Label = label;
            SelectCommand = selectCommand;
        }

        public ConfidenceLevel ConfidenceLevel { get; }

        public string Label { get; }
        
        public ICommand SelectCommand { get; }

        public bool IsSelected {
            get => _isSelected;
            set
            {
                // The equality guard means assigning the same value raises no PropertyChanged, so
                // bound views are not refreshed for nothing.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged(nameof(IsSelected));
                }
            }
        }
    }
}
