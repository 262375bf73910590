using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Detail.Components
{
    public partial class CompensationStatusNoNeedContent : ZaltevanStackLayout
    {
        /// <summary>
        /// The text is set and its height request cleared in propertyChanging, before the new
        /// value is stored.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            nameof(Title),
            typeof(string),
            typeof(CompensationStatusNoNeedContent),
            default(string),
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var instance = (CompensationStatusNoNeedContent)bindable;
                instance.MyText.Text = (string)newValue;
                // The height request is cleared, so the label sizes to its wrapped text at its real
                // width, following each new Title.
                instance.MyText.HeightRequest = -1;
            });

        public static readonly BindableProperty IconSourceProperty = BindableProperty.Create(
            nameof(IconSource),
            typeof(ImageSource),
            typeof(CompensationStatusNoNeedContent),
            default(ImageSource),
            propertyChanging: (bindable, oldValue, newValue) =>
            {
                var instance = (CompensationStatusNoNeedContent)bindable;
                // A null source keeps the icon already shown.
                if ((ImageSource)newValue != null)
                {
                    instance.MyIcon.Source = (ImageSource)newValue;
                }
            });

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public ImageSource IconSource
        {
            get => (ImageSource)GetValue(IconSourceProperty);
            set => SetValue(IconSourceProperty, value);
        }

        public CompensationStatusNoNeedContent()
        {
            InitializeComponent();
        }
    }
}
