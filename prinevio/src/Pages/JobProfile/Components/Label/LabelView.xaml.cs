/*
 * A Xamarin.Forms view that shows one string, copying the Label text of a LabelViewModel binding
 * context into its Label element each time the binding context changes.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using NormeZo.UIComponents.Views.ContentViews;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.JobProfile.Components.Label
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelView : UIContentView
    {
        public LabelView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other binding context, including null, leaves the previously shown text
            // unchanged.
            if (BindingContext is LabelViewModel labelViewModel)
                Label.Text = labelViewModel.Label;
        }
    }

    public class LabelViewModel
    {
        public string Label { get; }

        public LabelViewModel(string label) =>
            Label = label;
    }
}
