using NormeZo.Commons.Components;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Components
{
    public partial class CompensationStatusNoNeedContent : ZaltevanStackLayout
    {
        public CompensationStatusNoNeedContent()
        {
            // Creates MyIcon and MyText, which both property-changed callbacks write to.
            InitializeComponent();
        }

        #region Properties
        //Text description
        public static BindableProperty TitleProperty =
            BindableProperty.Create("Title", typeof(string), typeof(CompensationStatusNoNeedContent), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
            {
                CompensationStatusNoNeedContent contentStatus = (CompensationStatusNoNeedContent)bindable;
                contentStatus.MyText.Text = (string)newValue;
                // Measured with no width or height limit, and its minimum height becomes the
                // label's height request, so the height follows each new Title.
                SizeRequest size = contentStatus.MyText.Measure(double.PositiveInfinity, double.PositiveInfinity, MeasureFlags.None);
                contentStatus.MyText.HeightRequest = size.Minimum.Height;
            });
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        //Image of the component
        public static BindableProperty IconSourceProperty =
            BindableProperty.Create("IconSource", typeof(ImageSource), typeof(CompensationStatusNoNeedContent), null, BindingMode.OneWay, null, null, (bindable, oldValue, newValue) =>
            {
                CompensationStatusNoNeedContent contentStatus = (CompensationStatusNoNeedContent)bindable;
                // A null source is ignored, so the icon already shown stays in place.
                if (newValue != null)
                {
                    contentStatus.MyIcon.Source = (ImageSource)newValue;
                }
            });
        public ImageSource IconSource
        {
            get { return (ImageSource)GetValue(IconSourceProperty); }
            set { SetValue(IconSourceProperty, value); }
        }
        #endregion
    }
}
