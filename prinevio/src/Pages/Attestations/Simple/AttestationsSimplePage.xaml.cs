/*
 * Builds a page for a single attestation: it gets its view model from the dependency resolver,
 * passes in the attestation and hides the navigation bar. It then lays out a one-row button grid
 * whose second column shows only when PDF download is enabled.
 */
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Model.Attestations;
using NormeZo.DI;

namespace prinevio.Sources.Pages.Attestations.Simple
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttestationsSimplePage : PeContentPage
    {
        public AttestationsSimpleViewModel Vm => Vm<AttestationsSimpleViewModel>();

        public AttestationsSimplePage(AttestationData attestation) : base(DependencyResolver.Current.Resolve<AttestationsSimpleViewModel>())
        {
            InitializeComponent();

            Vm.Attestation = attestation;

            NavigationPage.SetHasNavigationBar(this, false);

            // One auto-height row, sized to the buttons it holds.
            ButtonGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ButtonGrid.ColumnDefinitions.Add(new ColumnDefinition
                {Width = new GridLength(1, GridUnitType.Star)});
            // If enabled, the two equal star columns split the width with 10 units between them.
            // If not, the second column is 0 wide with no spacing, so the first column fills the
            // row.
            if (Vm.IsDownloadPdfEnabled)
            {
                ButtonGrid.ColumnSpacing = 10;
                ButtonGrid.ColumnDefinitions.Add(new ColumnDefinition
                    {Width = new GridLength(1, GridUnitType.Star)});
            }
            else
            {
                ButtonGrid.ColumnSpacing = 0;
                ButtonGrid.ColumnDefinitions.Add(new ColumnDefinition
                    {Width = new GridLength(0, GridUnitType.Absolute)});
            }
        }
    }
}
