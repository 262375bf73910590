/*
 * Shows or hides a filter icon based on a bindable string image source. Whenever the source
 * changes, the view updates its inner image and its own visibility together, so an empty source
 * both hides the view and swaps in a fallback image.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.UIComponents.Views.ContentViews;

namespace prinevio.Sources.Pages.Mail.List.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterIcon : ClickableContentView
    {
        public FilterIcon()
        {
            InitializeComponent ();
            // Property-changed callbacks do not run for the default value, so this call applies
            // the initial null source and hides the icon from the start.
            UpdateIconSource(IconSource);
        }

        public static readonly BindableProperty IconSourceProperty =
        BindableProperty.Create(
            nameof(IconSource),
            typeof(string),
            typeof(FilterIcon),
            null,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) => ((FilterIcon)bindable).UpdateIconSource((string)newValue));

        public string IconSource
        {
            get { return (string)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }

        private void UpdateIconSource(string iconSource)
        {
            // A null or empty source hides the whole view and sets a placeholder image name
            // instead of leaving the old image in place.
            if (string.IsNullOrEmpty(iconSource))
            {
                IconImage.Source = "icon_filter_invisible";
                IsVisible = false;
            }
            else
            {
                IconImage.Source = iconSource;
                IsVisible = true;
            }
        }
    }
}
