/*
 * Code-behind for a Xamarin.Forms view that, when its binding context becomes an attribute view
 * model, copies that model's preloaded and contested flags onto PreloadedTag.
 */
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class JobSearchAttributeView
    {
        public JobSearchAttributeView()
            => InitializeComponent();

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other binding context, including null, leaves PreloadedTag as it was.
            if (BindingContext is JobSearchAttributeViewModel attributeVM)
            {
                PreloadedTag.IsVisible = attributeVM.IsPreloaded;

                PreloadedTag.IsContested = attributeVM.IsContested;
            }
        }
    }
}
