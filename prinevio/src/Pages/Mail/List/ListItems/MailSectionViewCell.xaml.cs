/*
 * Cell for a month header in the mail list, which hides its top separator on the first section.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UIConstants = prinevio.Sources.Pages.Constants.UIConstants;
using UIConstantsV2 = prinevio.Sources.Pages.Constants.UIConstantsV2;

namespace prinevio.Sources.Pages.Mail.List.ListItems
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MailSectionViewCell : ViewCell
    {
        public MailSectionViewCell()
        {
            InitializeComponent ();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // The check runs again on every binding context change because a reused cell may
            // receive a different section. Contexts of other types leave the separator as it was.
            if (BindingContext is MailSectionViewModel viewModel)
            {
                Separator.IsVisible = !viewModel.IsFirstSection;
            }
        }
    }
}
