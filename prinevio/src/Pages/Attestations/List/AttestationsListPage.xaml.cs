/*
 * Builds a page that hides its navigation bar and shows one list item per attestation held by its
 * view model, which comes from the dependency resolver. Each item gets the view model's
 * attestation command, so taps go back through that view model.
 */
using SeldeTo.Core.Localization;
using SeldeTo.Core.Component;
using Xamarin.Forms;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using NormeZo.UIComponents.Views.Layouts;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Attestations.List.Components;
using NormeZo.UIComponents.Views.Labels;
using System.Collections.Generic;
using prinevio.Sources.Model.Attestations;

namespace prinevio.Sources.Pages.Attestations.List
{
	public partial class AttestationsListPage : PeContentPage
	{
		public AttestationsListPage() : base(DependencyResolver.Current.Resolve<AttestationsListViewModel>())
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);

			// Removes any children the XAML declared, so the layout holds only the generated
			// items.
			AttestationsLayout.Children.Clear();
			// A null list leaves the layout empty.
			if (Vm.AttestationsList != null) {
				foreach(AttestationData attestation in Vm.AttestationsList)
				{
					AttestationsLayout.Children.Add(new AttestationsListItem
					{
						Attestation = attestation,
						Command = Vm.GetAttestationCommand
					});
				}
			}
		}

		public AttestationsListViewModel Vm => Vm<AttestationsListViewModel>();
	}
}
