/*
 * Resolves the page's view model from the dependency resolver, hands it the exit task, then loads
 * the XAML and hides the navigation bar.
 */
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using NormeZo.UIComponents.Views.ContentViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Login.Valteren
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class AccountChoicePage : PeContentPage
    {
        public AccountChoicePage( AccountChoicePageExitTask exitAction ) : base( DependencyResolver.Current.Resolve<AccountChoicePageViewModel>() )
        {
            // The view model gets the exit task before InitializeComponent loads the XAML.
            Vm.Init( exitAction );
            InitializeComponent();
            NavigationPage.SetHasNavigationBar( this, false );
        }

        /// <summary>
        /// Typed shortcut to the page's view model through the base class's Vm&lt;T&gt;().
        /// </summary>
        AccountChoicePageViewModel Vm => Vm<AccountChoicePageViewModel>();
    }
}
