/*
 * A tertiary-style DSButton whose XAML supplies TextLabel. Its overrides run the base handling,
 * then copy the text and color into that label, and each text change also resets AccessibilityName
 * to the current Text.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace NormeZo.UIComponents.Controls.Buttons
{
    public partial class DSTertiaryButton : DSButton
    {
        public DSTertiaryButton()
        {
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
        }

        private void UpdateAccessibilityName()
        {
            AccessibilityName = Text;
        }
    }
}
