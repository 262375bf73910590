/*
 * Builds a page that hands a StatusUpdateLegalInformationViewModel, fetched from the dependency
 * resolver, to its base page, then loads its XAML layout and hides the navigation bar.
 */
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.DI;

namespace prinevio.Sources.Pages.StatusUpdate.LegalInformation
{
    public partial class StatusUpdateLegalInformationPage : PeContentPage
    {
        public StatusUpdateLegalInformationPage(): base (DependencyResolver.Current.Resolve<StatusUpdateLegalInformationViewModel>())
        {
            InitializeComponent();
                // This only takes effect when the page is shown inside a NavigationPage, which
                // then shows no bar above it.
                NavigationPage.SetHasNavigationBar(this, false);

        }
    }
}
