/*
 * Shows a section title by copying it into the label whenever the binding context changes.
 */
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.DesignSystem.Styles;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells.Title
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgencyListTitleViewCell: ViewCell
    {
        public AgencyListTitleViewCell()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Any other context, including null, leaves the label's previous text unchanged.
            if (BindingContext is AgencyListTitleViewModel viewModel)
            {
                TitleLabel.Text = viewModel.Title;
            }
        }
    }
}
