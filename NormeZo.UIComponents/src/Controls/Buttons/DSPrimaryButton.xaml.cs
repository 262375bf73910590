/*
 * Displays a primary button with main text and an optional sub-text, each in its own label.
 * Changes to Text and SubText reach the labels through update hooks, and both hooks then rebuild
 * the accessibility name from the two values. A text colour change is applied to both labels
 * alike.
 */
using Xamarin.Forms;

using NormeZo.CrossDevice;
using NormeZo.UIComponents.Views.Labels;
using NormeZo.UIComponents.DesignSystem.Styles;

namespace NormeZo.UIComponents.Controls.Buttons
{
    public partial class DSPrimaryButton : DSButton
    {
        #region Bindable Properties

        public static readonly BindableProperty SubTextProperty = BindableProperty.Create
        (
            propertyName: "SubText",
            returnType: typeof(string),
            declaringType: typeof(DSPrimaryButton),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.OneWay,
            validateValue: null,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                // The static callback reaches the instance by casting the bindable argument.
                var dSPrimaryButton = (DSPrimaryButton)bindable;
                dSPrimaryButton.UpdateSubText((string)newValue);
            },
            propertyChanging: null,
            coerceValue: null,
            defaultValueCreator: null
        );

        #endregion
        #region Properties
        
        public string SubText
        {
            get => (string)GetValue(SubTextProperty);
            set => SetValue(SubTextProperty, value);
        }
        #endregion

        public DSPrimaryButton()
        {
            // Creates TextLabel and SubTextLabel from the XAML, which the update methods write to.
            InitializeComponent();
        }

        protected override void UpdateText(string newValue)
        {
            base.UpdateText(newValue);
            TextLabel.Text = newValue;
            UpdateAccessibilityName();
        }

        protected override void UpdateTextColor(Color newValue)
        {
            base.UpdateTextColor(newValue);

            TextLabel.TextColor = newValue;
            // The sub-text shares the main text colour, so the two labels cannot be coloured
            // separately here.
            SubTextLabel.TextColor = newValue;
        }

        private void UpdateSubText(string newValue)
        {
            SubTextLabel.Text = newValue;
            // Hides the label for null or empty sub-text, so it takes no space in the layout.
            SubTextLabel.IsVisible = !string.IsNullOrEmpty(newValue);

            UpdateAccessibilityName();
        }

        private void UpdateAccessibilityName()
        {
            // string.Join treats a null SubText as empty. For example, Text "Pay" with SubText
            // "Now" gives "Pay,Now", and with no SubText it gives "Pay,".
            AccessibilityName = string.Join(",", new string[]{Text, SubText});
        }
    }
}
