/*
 * A tooltip view whose visibility follows a bindable IsShown flag and whose label shows the bound
 * Text. IsShown binds two-way by default, so when a tap sets it to false, the change can flow back
 * to the bound source, and the property callback hides the view.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.Utils.Commands;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result.Component
{
    public partial class SimulatorTooltip : ClickableContentView
    {
        public SimulatorTooltip()
        {
            InitializeComponent();

            // Tapping only hides the tooltip; showing it again must come from outside by setting
            // IsShown to true.
            ClickedCommand = new ExclusiveCommand(() =>
            {
                IsShown = false;
            });

            // The change callback does not run for the unchanged default, so this call applies it
            // and the tooltip starts hidden.
            UpdateTooltipVisibility(IsShown);
        }

        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(SimulatorTooltip), propertyChanged: (bindable, oldValue, newValue) =>
        {
            var view = bindable as SimulatorTooltip;
            view.InformationLabel.Text = (string)newValue;
            // Clearing formatted text keeps any earlier formatted content from taking precedence
            // over the new plain string.
            view.InformationLabel.FormattedText = null;
        });

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public static readonly BindableProperty IsShownProperty = BindableProperty.Create(nameof(IsShown), typeof(bool), typeof(SimulatorTooltip), false, BindingMode.TwoWay, propertyChanged: (bindable, oldValue, newValue) =>
        {
            var view = bindable as SimulatorTooltip;
            view.UpdateTooltipVisibility((bool)newValue);
        });

        public bool IsShown
        {
            get { return (bool)GetValue(IsShownProperty); }
            set { SetValue(IsShownProperty, value); }
        }

        public void UpdateTooltipVisibility(bool isShown)
        {
            this.IsVisible = isShown;
        }
    }
}
