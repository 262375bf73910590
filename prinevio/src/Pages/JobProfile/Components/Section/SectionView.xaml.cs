/*
 * Builds a job profile section for display. SectionViewModel copies a section's title and wraps
 * each of its labels in a LabelViewModel. SectionView shows that title once such a model becomes
 * its binding context.
 */
using prinevio.Sources.Model.JobProfile.Data;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.JobProfile.Components.Label;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.JobProfile.Components.Section
{
    public partial class SectionView : StackLayout
    {
        public SectionView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Any other binding context, including null, leaves the title text as it was.
            if (BindingContext is SectionViewModel viewModel)
            {
                Title.Text = viewModel.Title;
            }
        }
    }

    public class SectionViewModel
    {
        public string Title { get; }
        public List<LabelViewModel> LabelViewModels { get; }

        public SectionViewModel(JobProfileSectionData jobProfileSection)
        {
            Title = jobProfileSection.Title;
            // ToList keeps the label order and takes a snapshot, so later changes to the section's
            // labels are not reflected here.
            LabelViewModels = jobProfileSection.Labels.Select(label => new LabelViewModel(label)).ToList();
        }
    }
}
