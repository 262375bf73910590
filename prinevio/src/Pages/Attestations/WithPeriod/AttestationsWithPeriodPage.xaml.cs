/*
 * Page that shows four period items for an attestation and highlights whichever was tapped last;
 * its view model comes from the dependency resolver, receives the attestation, then runs InitField
 * after the XAML loads.
 */
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Model.Attestations;
using prinevio.Sources.Pages.Attestations.Component;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Attestations.WithPeriod
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AttestationsWithPeriodPage : PeContentPage
    {
        /// <summary>
        /// Null until the first tap, so the first tap on any item always highlights it.
        /// </summary>
        private AttestationPeriodItem _currentItem;
        
        public AttestationsWithPeriodPage(AttestationData attestation) : base(DependencyResolver.Current.Resolve<AttestationsWithPeriodViewModel>())
        {
            Vm.Attestation = attestation;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            Vm.InitField();
            
            // All four items share this handler, so there is one selection logic.
            lastPaymentItem.onItemTapped += HandleOnLastPaymentItemTapped;
            lastYearItem.onItemTapped += HandleOnLastPaymentItemTapped;
            OneMonthItem.onItemTapped += HandleOnLastPaymentItemTapped;
            periodPaymentItem.onItemTapped += HandleOnLastPaymentItemTapped;
        }

        private void HandleOnLastPaymentItemTapped(AttestationPeriodItem item)
        {
            // A repeat tap on the current item is ignored; otherwise all four are cleared first,
            // leaving only the tapped item highlighted.
            if (_currentItem != item)
            {
                _currentItem = item;
                ClearItem();
                item.Highlighted = true;
            }
        }

        private void ClearItem()
        {
            lastPaymentItem.Highlighted = false;
            lastYearItem.Highlighted = false;
            OneMonthItem.Highlighted = false;
            periodPaymentItem.Highlighted = false;
        }

        public AttestationsWithPeriodViewModel Vm => Vm<AttestationsWithPeriodViewModel>();
    }
}
