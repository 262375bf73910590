/*
 * A compact DSButton with an optional icon on its left. The three bindable properties push their
 * values into the XAML-defined LeftIconImage and LeftIconContainer through their change callbacks.
 * The text and text-color overrides run the base handling, then mirror the value into TextLabel. A
 * text change also copies Text into AccessibilityName so screen readers announce the visible
 * label.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Views.Images;

namespace NormeZo.UIComponents.Controls.Buttons
{
    public partial class DSSmallButton : DSButton
    {
        /// <summary>
        /// The default is null, and UpdateLeftIconSource hides the container for null, so a button
        /// with no icon set shows text only.
        /// </summary>
        public static readonly BindableProperty LeftIconSourceProperty =
            BindableProperty.Create(
                nameof(LeftIconSource),
                typeof(ImageSource),
                typeof(DSSmallButton),
                defaultValue: default(ImageSource),
                propertyChanged: (bindable, oldValue, newValue) => ((DSSmallButton)bindable).UpdateLeftIconSource((ImageSource)newValue));

        public static readonly BindableProperty LeftIconHeightProperty =
            BindableProperty.Create(
                nameof(LeftIconHeight),
                typeof(double),
                typeof(DSSmallButton),
                defaultValue: 16.0d,
                propertyChanged: (bindable, oldValue, newValue) => ((DSSmallButton)bindable).UpdateLeftIconHeight((double)newValue));

        public static readonly BindableProperty LeftIconWidthProperty =
            BindableProperty.Create(
                nameof(LeftIconWidth),
                typeof(double),
                typeof(DSSmallButton),
                defaultValue: 16.0d,
                propertyChanged: (bindable, oldValue, newValue) => ((DSSmallButton)bindable).UpdateLeftIconWidth((double)newValue));

        public DSSmallButton()
        {
            InitializeComponent();

            // Change callbacks do not fire for a property's default value, so without these two
            // assignments the 16.0 defaults would never reach the image. Values set later go
            // through UpdateLeftIconHeight and UpdateLeftIconWidth instead.
            LeftIconImage.HeightRequest = LeftIconHeight;
            LeftIconImage.WidthRequest = LeftIconWidth;
        }

        /// <summary>
        /// The base handling runs first, then the label and the accessibility name are brought in
        /// line with it.
        /// </summary>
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

        private void UpdateLeftIconSource(ImageSource newValue)
        {
            LeftIconImage.Source = newValue;
            // Hiding the whole container, not just the image, drops the icon's layout space too: a
            // null source collapses it, and any non-null source shows it again.
            LeftIconContainer.IsVisible = newValue != null;
        }

        private void UpdateLeftIconHeight(double newValue)
        {
            LeftIconImage.HeightRequest = newValue;
        }

        private void UpdateLeftIconWidth(double newValue)
        {
            LeftIconImage.WidthRequest = newValue;
        }

        private void UpdateAccessibilityName()
        {
            AccessibilityName = Text;
        }

        public ImageSource LeftIconSource
        {
            get { return (ImageSource)GetValue(LeftIconSourceProperty); }
            set { SetValue(LeftIconSourceProperty, value); }
        }

        public double LeftIconHeight
        {
            get { return (double)GetValue(LeftIconHeightProperty); }
            set { SetValue(LeftIconHeightProperty, value); }
        }

        public double LeftIconWidth
        {
            get { return (double)GetValue(LeftIconWidthProperty); }
            set { SetValue(LeftIconWidthProperty, value); }
        }
    }
}
