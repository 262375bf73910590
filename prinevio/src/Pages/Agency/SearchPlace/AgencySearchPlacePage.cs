/*
 * Search page that resolves and initializes its view model before loading the UI, then focuses the
 * search entry on appearing or when the entry's container is tapped.
 */
using prinevio.Sources.Pages.Constants;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace prinevio.Sources.Pages.Agency.SearchPlace {
    public partial class AgencySearchPlacePage : SeldeTo.Core.Component.Navigation.Page.PeContentPage {
        private IAgencySearchPlaceViewModel Vm => Vm<IAgencySearchPlaceViewModel>();

        public AgencySearchPlacePage(AgencyPagesInitParams initParams = null) : base(
            DependencyResolver.Current.Resolve<IAgencySearchPlaceViewModel>()) {
            // A null argument becomes parameters with both flags false, and this runs before
            // InitializeComponent, so the view model is initialized before the XAML loads.
            Vm.Init(initParams ?? new AgencyPagesInitParams(false, false));

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            EntryContainer.ClickedCommand = new NormeZo.Utils.Commands.ExclusiveCommand(() => { Entry.Focus(); }, "default");
            EmptyRightBoxView.IsVisible = Device.Idiom == TargetIdiom.Desktop;
        }

        protected override void OnAppearing() {
            base.OnAppearing();
            // This runs on every appearance, not only the first.
            Entry.Focus();
        }
    }
}
