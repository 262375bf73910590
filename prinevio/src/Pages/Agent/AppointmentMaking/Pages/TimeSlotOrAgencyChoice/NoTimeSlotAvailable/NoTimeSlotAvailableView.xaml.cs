/*
 * Starts hidden and takes its view model from the dependency resolver, storing it on the inner
 * content's binding context rather than on the scroll view itself.
 */
using NormeZo.DI;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.NoTimeSlotAvailable
{
    public partial class NoTimeSlotAvailableView : ScrollView
    {
        public NoTimeSlotAvailableView()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the setter dereferences Content, which
            // would still be null before it is set.
            Vm = DependencyResolver.Current.Resolve<INoTimeSlotAvailableViewModel>();
            IsVisible = false;
        }

        INoTimeSlotAvailableViewModel Vm
        {
            get { return (INoTimeSlotAvailableViewModel)Content.BindingContext; }
            set { Content.BindingContext = value; }
        }
    }
}
