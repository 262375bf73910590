/*
 * Stack layout that builds its XAML content and passes each new binding context on to its
 * TaxDeductionsView element.
 */
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result.Component
{
    public partial class AllocationResultView : StackLayout
    {
        public AllocationResultView()
        {
            InitializeComponent();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            // Runs after the base handler, so TaxDeductionsView gets the same object every time
            // this view's context changes.
            TaxDeductionsView.BindingContext = this.BindingContext;   
        }
    }
}
