/*
 * Hides the navigation bar, takes its view model from the dependency resolver, binds the error
 * loading view to that model's loading context, and passes appear and disappear events to its
 * backdrop and loading views.
 */
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using NormeZo.UIComponents.Views.BackdropViews;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AgentPage : PeContentPage {

        #region member
        private AgentViewModel Vm => Vm<AgentViewModel>();
        #endregion

        #region constructor
        public AgentPage() : base(DependencyResolver.Current.Resolve<AgentViewModel>()) {
            // The view model is initialized before InitializeComponent builds the XAML views that
            // bind to it.
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Runs after InitializeComponent, because the named ErrorLoadingView exists only once
            // the XAML is loaded.
            ErrorLoadingView.BindingContext = Vm.LoadingContext;
        }
        #endregion

        #region override method
        protected override void OnAppearing() {
            BackdropView.OnAppearing();
            ErrorBackdropView.OnAppearing();
            base.OnAppearing();
            // The loading view is notified after the base page, while both backdrop views are
            // notified before it.
            LoadingView.OnAppearing();
        }

        protected override void OnDisappearing() {
            BackdropView.OnDisappearing();
            ErrorBackdropView.OnDisappearing();
            base.OnDisappearing();
            LoadingView.OnDisappearing();
        }
        #endregion
    }
}
