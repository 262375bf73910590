/*
 * Builds a Xamarin.Forms page whose view model comes from the dependency resolver, hands that view
 * model the attestation passed in, and hides the navigation bar.
 */
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Model.Attestations;
using NormeZo.DI;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Attestations.Confirmation
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class AttestationsConfirmationPage : PeContentPage
	{
		public AttestationsConfirmationPage(AttestationData attestation) : base(DependencyResolver.Current.Resolve<AttestationsConfirmationViewModel>())
		{
			InitializeComponent();
			Vm.Attestation = attestation;

			NavigationPage.SetHasNavigationBar(this, false);
		}

		/// <summary>
		/// Typed shortcut to the view model, fetched through the base class's generic Vm call.
		/// </summary>
		public AttestationsConfirmationViewModel Vm => Vm<AttestationsConfirmationViewModel>();
	}
}
