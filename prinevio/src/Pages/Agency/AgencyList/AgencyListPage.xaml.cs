/*
 * Code-behind for a Xamarin.Forms agency list page. The constructor resolves the view model from
 * the dependency resolver and initializes it before building the XAML layout. It also hides the
 * navigation bar and shows the right spacer box only on tablets. OnAppearing subscribes two
 * handlers and OnDisappearing removes them. The handlers keep the floating button above the footer
 * and return the list to its top whenever its items source is replaced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using prinevio.Sources.Pages.Agency.AgencyList.Components.ViewCells;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agency.AgencyList
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgencyListPage
    {
        #region Properties

        private IAgencyListViewModel Vm => Vm<IAgencyListViewModel>();

        #endregion

        #region Constructor

        public AgencyListPage(AgencyPagesInitParams initParams = null, string initialPlaceName = "")
            : base(DependencyResolver.Current.Resolve<IAgencyListViewModel>())
        {
            // A null initParams falls back to a default-constructed instance.
            Vm.Init(initParams ?? new AgencyPagesInitParams(), initialPlaceName);

            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            EmptyRightBoxView.IsVisible = Device.Idiom == TargetIdiom.Tablet;
        }

        #endregion

        #region Overridden Methods

        protected override void OnAppearing()
        {
            base.OnAppearing();
            LoadingView.OnAppearing();

            // These subscriptions are paired with the removals in OnDisappearing, so repeated
            // appearances never attach duplicate handlers.
            FooterLayout.SizeChanged += FooterLayoutOnSizeChanged;
            AgenciesListView.PropertyChanged += AgenciesListViewOnPropertyChanged;
        }

        protected override void OnDisappearing()
        {
            FooterLayout.SizeChanged -= FooterLayoutOnSizeChanged;
            AgenciesListView.PropertyChanged -= AgenciesListViewOnPropertyChanged;

            LoadingView.OnDisappearing();
            base.OnDisappearing();
        }

        #endregion

        #region Callbacks

        private void FooterLayoutOnSizeChanged(object sender, EventArgs e)
        {
            // The bottom margin tracks the footer height: a 60-unit footer gives Thickness(0, 0,
            // 0, 60).
            FloatingActionButton.Margin = new Thickness(0, 0, 0, FooterLayout.Height);
        }

        private void AgenciesListViewOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(AgenciesListView.ItemsSource))
            {
                var agenciesViewCellViewModels = AgenciesListView.ItemsSource as IEnumerable<IAgencyListCellViewModel>;

                // Scrolls without animation to the first cell. If the source is empty or not of
                // this type, null is passed.
                AgenciesListView.ScrollTo(agenciesViewCellViewModels?.FirstOrDefault(), ScrollToPosition.Start, false);
            }
        }

        #endregion
    }
}
