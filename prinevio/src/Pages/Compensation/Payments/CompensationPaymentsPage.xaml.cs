/*
 * Code-behind for a payments list page that takes its view model from the dependency resolver,
 * initializes it before loading the XAML, hides the navigation bar and passes appearing and
 * disappearing on to the loading view.
 */
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Compensation.Payments
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class CompensationPaymentsPage : PeContentPage
	{
		public CompensationPaymentsPage() : base(DependencyResolver.Current.Resolve<CompensationPaymentsViewModel>())
		{
			Vm.Init();
			InitializeComponent ();
			NavigationPage.SetHasNavigationBar(this, false);
			// Clearing the selection after each pick leaves no row highlighted, and lets the same
			// row be tapped again.
			PaymentsListView.ItemSelected += (sender, e) => PaymentsListView.SelectedItem = null;
		}

		public CompensationPaymentsViewModel Vm => Vm<CompensationPaymentsViewModel>();

		protected override void OnAppearing()
		{
			base.OnAppearing();

			LoadingView.OnAppearing();
		}

		protected override void OnDisappearing()
		{
			base.OnDisappearing();

			PaymentsListView.Header = null;
			PaymentsListView.Footer = null;

			LoadingView.OnDisappearing();
		}
	}
}
