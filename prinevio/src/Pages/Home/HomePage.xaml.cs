using System;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Home.Candidate;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Home
{
    /// <summary>
    /// The home page: header and status bars above the tiles of the current home category. The
    /// layout follows HomeCategoryChanged without re-creating the page.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomePage : PeContentPage
    {
        private View _regularHomeView;
        private View _candidateHomeView;

        private HomeViewModel Vm => Vm<HomeViewModel>();

        public HomePage() : base(DependencyResolver.Current.Resolve<HomeViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            Vm.HomeCategoryChanged += HandleOnHomeCategoryChanged;
            ShowHomeOfCategory();
        }

        /// <summary>
        /// The category changes with the session's user data, which may arrive off the UI thread.
        /// </summary>
        private void HandleOnHomeCategoryChanged(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(ShowHomeOfCategory);
        }

        /// <summary>
        /// Each layout is built once, on first use, and kept: phone or tablet tiles for regular
        /// users, the candidate card for users still registering.
        /// </summary>
        private void ShowHomeOfCategory()
        {
            View homeView;
            if (Vm.HomeCategory == HomeCategory.Candidate)
            {
                homeView = _candidateHomeView ?? (_candidateHomeView = new CandidateHomeView { BindingContext = Vm.CandidateHomeViewContext });
            }
            else
            {
                homeView = _regularHomeView ?? (_regularHomeView = Device.Idiom == TargetIdiom.Tablet ? (View)new TabletHomeView() : new PhoneHomeView());
            }

            if (HomeContent.Content != homeView)
            {
                HomeContent.Content = homeView;
            }
        }

        public override void RemoveListenersOnDispose()
        {
            Vm.HomeCategoryChanged -= HandleOnHomeCategoryChanged;
        }
    }
}
