/*
 * Hosts the time-slot-or-agency step as a page whose view model comes from the dependency
 * resolver. The page shows one of three child views according to the view model's PageState. It
 * listens for view model property changes from construction until RemoveListenersOnDispose, and
 * passes appearing and disappearing on to the loading view.
 */
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.AgencyChoice;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.NoTimeSlotAvailable;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice.TimeSlotChoice;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using NormeZo.UIComponents.DesignSystem;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.TimeSlotOrAgencyChoice
{
    public partial class TimeSlotOrAgencyChoicePage 
    {
		private ITimeSlotOrAgencyChoiceViewModel Vm => base.Vm<Pages.TimeSlotOrAgencyChoice.TimeSlotOrAgencyChoiceViewModel>();

        public TimeSlotOrAgencyChoicePage () : base(DependencyResolver.Current.Resolve<ITimeSlotOrAgencyChoiceViewModel>())
		{
            // The view model is initialized before the XAML tree is built.
            Vm.Init();
            
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            
            // Visibility changes only in response to PageState notifications; nothing here sets
            // the child views' visibility at construction.
            Vm.PropertyChanged += VmOnPropertyChanged;
		}

        protected override void OnAppearing()
        {
            base.OnAppearing();

            LoadingView.OnAppearing();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            LoadingView.OnDisappearing();
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();

            // Undoes the constructor's subscription, so after disposal the view model keeps no
            // handler that points back at this page.
            Vm.PropertyChanged -= VmOnPropertyChanged;
        }

        private void VmOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Notifications for other properties are ignored. When PageState is None, all three
            // assignments below give false, so every child view is hidden.
            if (e.PropertyName == nameof(Vm.PageState))
            {
                ComponentAgencyChoiceView.IsVisible = Vm.PageState == TimeSlotOrAgencyChoicePageState.AgencyChoice;
                ComponentNoTimeSlotAvailableView.IsVisible = Vm.PageState == TimeSlotOrAgencyChoicePageState.NoTimeSlotAvailable;
                ComponentTimeSlotChoiceView.IsVisible = Vm.PageState == TimeSlotOrAgencyChoicePageState.TimeSlotChoice;
            }
        }
    }
}
