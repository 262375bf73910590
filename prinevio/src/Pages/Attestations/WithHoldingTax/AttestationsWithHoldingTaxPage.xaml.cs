/*
 * Shows one attestation on a page without a navigation bar. The page resolves its view model from
 * the dependency resolver, gives the view model the attestation and initializes it, and only then
 * loads the XAML.
 */
using NormeZo.DI;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Model.Attestations;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.Commons.Helpers;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Attestations.WithHoldingTax
{
    public partial class AttestationsWithHoldingTaxPage : PeContentPage
    {
        public AttestationsWithHoldingTaxPage(AttestationData attestation) : base(DependencyResolver.Current.Resolve<AttestationsWithHoldingTaxViewModel>())
        {
            // The attestation is assigned before Init, and both steps run before
            // InitializeComponent, so the view model is ready when the XAML loads.
            Vm.Attestation = attestation;
            Vm.Init();

            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        AttestationsWithHoldingTaxViewModel Vm => Vm<AttestationsWithHoldingTaxViewModel>();
    }
}
