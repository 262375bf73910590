/*
 * Hosts the maintain-registration summary view, taking its view model from the dependency resolver
 * and storing it on the inner content's binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using NormeZo.DI;
using prinevio.Sources.Pages.Constants;

namespace prinevio.Sources.Pages.EnrichedActualization.Summary.Components.MaintainRegistration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaintainRegistrationSummaryView : ContentView
    {
        public MaintainRegistrationSummaryView()
        {
            InitializeComponent();
            // Must follow InitializeComponent because the setter dereferences Content, which the
            // XAML load supplies.
            Vm = DependencyResolver.Current.Resolve<MaintainRegistrationSummaryViewModel>();
        }

        /// <summary>
        /// The view model is kept on Content's BindingContext rather than the view's own, so getter
        /// and setter both go through Content.
        /// </summary>
        private MaintainRegistrationSummaryViewModel Vm
        {
            get
            {
                return (MaintainRegistrationSummaryViewModel)Content.BindingContext;
            }
            set
            {
                Content.BindingContext = value;
            }
        }
    }
}
