/*
 * Builds a page bound to the given view model, loads its XAML layout, and hides the navigation
 * bar.
 */
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Login.Valteren.UnmanagedUserType
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SpecificPopulationPageBase : PeContentPage
    {
        public SpecificPopulationPageBase(SpecificPopulationViewModelBase viewModel) : base(viewModel)
        {
            this.InitializeComponent();
            // Only a NavigationPage hosting this page reads this setting, so the bar is hidden
            // only there.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
