/*
 * Shows an icon beside a text label inside a padded container. Each bindable property's change
 * callback copies the new value onto a child element from the XAML (Icon, Label or
 * ContentContainer). The constructor applies the current values once, because change callbacks do
 * not run for default values.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Views.ContentViews;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeContestation.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusLabel : UIContentView
    {
        public static readonly BindableProperty IconSourceProperty =
            BindableProperty.Create(nameof(IconSource), typeof(string), typeof(StatusLabel),
                propertyChanged: (bindable, oldValue, newValue) => { (bindable as StatusLabel).UpdateIcon((string)newValue); });

        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(StatusLabel),
                propertyChanged: (bindable, oldValue, newValue) => { (bindable as StatusLabel).UpdateText((string)newValue); });

        /// <summary>
        /// The default is a zero Thickness, which the constructor applies, replacing any padding
        /// set on the container in XAML.
        /// </summary>
        public static readonly BindableProperty ContentPaddingProperty =
            BindableProperty.Create(nameof(ContentPadding), typeof(Thickness), typeof(StatusLabel),
                propertyChanged: (bindable, oldValue, newValue) => { (bindable as StatusLabel).UpdateContentPadding((Thickness)newValue); });

        public StatusLabel()
        {
            // This must come first, because it creates Icon, Label and ContentContainer; the
            // update calls below would fail on null elements without it.
            InitializeComponent();

            // Until the properties are set, these copy their defaults: a null icon and null text.
            UpdateIcon(IconSource);
            UpdateText(Text);
            UpdateContentPadding(ContentPadding);
        }

        private void UpdateIcon(string iconSource)
        {
            Icon.Source = iconSource;
        }

        private void UpdateText(string text)
        {
            Label.Text = text;
        }

        private void UpdateContentPadding(Thickness padding)
        {
            ContentContainer.Padding = padding;
        }

        public string IconSource
        {
            get { return (string)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public Thickness ContentPadding
        {
            get { return (Thickness)GetValue(ContentPaddingProperty); }
            set { SetValue(ContentPaddingProperty, value); }
        }
    }
}
