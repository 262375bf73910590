/*
 * A tappable row built on ClickableContentView, with a label and an optional icon to its left. The
 * Text and ImageSource change callbacks copy each value onto the XAML-created ButtonLabel and
 * ButtonIcon.
 */
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
namespace prinevio.Sources.Pages.Component
{
    /// <summary>
    /// A clickable text with its icon on the left; the tap runs the base view's ClickedCommand.
    /// </summary>
    public partial class ButtonWithLeftIcon : ClickableContentView
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(ButtonWithLeftIcon),
            default(string),
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithLeftIcon)bindable).ButtonLabel.Text = (string)newValue);

        /// <summary>
        /// With no image the icon takes no room.
        /// </summary>
        public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(
            nameof(ImageSource),
            typeof(ImageSource),
            typeof(ButtonWithLeftIcon),
            default(ImageSource),
            propertyChanged: (bindable, oldValue, newValue) => ((ButtonWithLeftIcon)bindable).UpdateIcon((ImageSource)newValue));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public ImageSource ImageSource
        {
            get => (ImageSource)GetValue(ImageSourceProperty);
            set => SetValue(ImageSourceProperty, value);
        }

        public ButtonWithLeftIcon()
        {
            InitializeComponent();
            // Change callbacks run only when a value changes, and ImageSource starts null, so this
            // call is what hides the icon before any source is set. InitializeComponent must come
            // first because it creates ButtonIcon.
            UpdateIcon(null);
        }

        private void UpdateIcon(ImageSource source)
        {
            ButtonIcon.Source = source;
            ButtonIcon.IsVisible = source != null;
        }
    }
}
