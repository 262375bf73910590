/*
 * Builds a compiled XAML page whose view model comes from the global dependency resolver, and
 * hides the navigation bar.
 */
using NormeZo.DI;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.LegalInformation.WithEvents
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateWithEventsLegalInformationPage : PeContentPage
    {
        public StatusUpdateWithEventsLegalInformationPage() : base(DependencyResolver.Current.Resolve<StatusUpdateLegalInformationViewModel>())
        {
            InitializeComponent();
            // This only takes effect when the page is shown inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
