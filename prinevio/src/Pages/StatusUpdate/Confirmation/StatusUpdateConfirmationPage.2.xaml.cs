/*
 * Code-behind for the status update confirmation page: it loads the XAML components, then, once
 * the base initialisation has finished, hides the back button.
 */
using Xamarin.Forms;

namespace prinevio.Sources.Pages.StatusUpdate.Confirmation
{
    using System.Threading.Tasks;
    using SeldeTo.Core.Component.Navigation.Page;
    using prinevio.Sources.Res;

    public partial class StatusUpdateConfirmationPage : PeContentPage
    {
        public StatusUpdateConfirmationPage()
        {
            this.InitializeComponent();
        }

        protected override async Task Init()
        {
            await base.Init();
            this.BackButton.IsVisible = false;
        }
    }
}
