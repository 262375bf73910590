/*
 * Wraps a XAML-defined label in a StackLayout and exposes a bindable Text property whose value is
 * forwarded to the inner MyLabel.
 */
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.Components
{
    public partial class UploadFileNameLabel : StackLayout
    {
        public static readonly BindableProperty TextProperty = BindableProperty.Create(
            nameof(Text),
            typeof(string),
            typeof(UploadFileNameLabel),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                ((UploadFileNameLabel)bindable).MyLabel.Text = (string)newValue;
            });

        public UploadFileNameLabel()
        {
            InitializeComponent();
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
    }
}
