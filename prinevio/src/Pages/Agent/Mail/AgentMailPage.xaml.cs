/*
 * Creates the mail page around a view model from the dependency resolver, loads its XAML and hides
 * the navigation bar.
 */
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.Mail
{
    public partial class AgentMailPage : PeContentPage
    {
        public AgentMailPage() : base(DependencyResolver.Current.Resolve<AgentMailViewModel>())
        {
            InitializeComponent();

            // Takes effect only when the page is shown inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);
        }
    }
}
