/*
 * Sets up a question row in the job-search summary. Whenever its binding context changes, it
 * copies the question's preloaded and contested flags onto the PreloadedTag image.
 */
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Attribute;
using prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Detail;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MyJobSearch.Components.Question
{
    public partial class JobSearchQuestionView : StackLayout
    {
        public JobSearchQuestionView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other binding context, including null, leaves the tag as it was. The flags are
            // copied once per context change, so later changes on the view model are not
            // reflected.
            if (BindingContext is JobSearchQuestionViewModel jobSearchQuestionViewModel)
            {
                PreloadedTag.IsVisible = jobSearchQuestionViewModel.IsPreloaded;
                PreloadedTag.IsContested = jobSearchQuestionViewModel.IsContested;
            }
        }
    }
}
