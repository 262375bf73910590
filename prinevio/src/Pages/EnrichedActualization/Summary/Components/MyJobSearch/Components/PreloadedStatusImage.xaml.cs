/*
 * Shows one of two preloaded-tag images, choosing the contested variant when IsContested is true.
 * Any change to the bindable property swaps the image source immediately.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components
{
    public partial class PreloadedStatusImage : Image
    {
        public static readonly BindableProperty IsContestedProperty = BindableProperty.Create(nameof(IsContested), typeof(bool), typeof(PreloadedStatusImage), false,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                PreloadedStatusImage control = (PreloadedStatusImage)bindable;
                control.UpdateImageSource();
            });

        public PreloadedStatusImage()
        {
            InitializeComponent();
            // The property-changed callback does not run for the default false value, so without
            // this call the image would have no source until IsContested became true.
            UpdateImageSource();
        }

        void UpdateImageSource()
        {
            Source = IsContested ? "dac_preloaded_contested_tag" : "dac_preloaded_tag";
        }

        public bool IsContested
        {
            get => (bool)GetValue(IsContestedProperty);
            set => SetValue(IsContestedProperty, value);
        }
    }
}
