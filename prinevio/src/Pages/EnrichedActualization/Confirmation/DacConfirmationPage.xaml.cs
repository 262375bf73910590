/*
 * Confirmation page built with XAML that takes its view model from the dependency resolver, passes
 * it to the base page, and shows no navigation bar.
 */
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.DI;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.EnrichedActualization.Confirmation
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DacConfirmationPage : PeContentPage
	{
		/// <summary>
		/// The view model is resolved while the base constructor is called, so it exists before
		/// InitializeComponent builds the XAML.
		/// </summary>
		public DacConfirmationPage() : base(DependencyResolver.Current.Resolve<DacConfirmationViewModel>())
		{
			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);
		}

		public DacConfirmationViewModel Vm => Vm<DacConfirmationViewModel>();
	}
}
