/*
 * Hosts the appointment-making area and swaps its content whenever the view model's state changes.
 * The view model is resolved once per view instance. It becomes the binding context before
 * InitializeComponent, so XAML bindings see it, and is initialized straight away, which already
 * attaches its listeners. The owning page must call OnAppearing and OnDisappearing in pairs.
 * Appearing subscribes to PropertyChanged, shows the current state, re-attaches the manager
 * listeners (a no-op if still attached) and runs any flagged refresh; disappearing undoes both
 * subscriptions.
 */
using System.ComponentModel;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Components;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppointmentMakingView : ContentView
    {
        private readonly IAppointmentMakingViewModel _viewModel = DependencyResolver.Current.Resolve<IAppointmentMakingViewModel>();

        public AppointmentMakingView()
        {
            BindingContext = _viewModel;
            InitializeComponent();
            _viewModel.Init();
        }

        public void OnAppearing()
        {
            _viewModel.PropertyChanged += HandleOnViewModelPropertyChanged;
            // Content is chosen before RefreshStateIfNeeded so that state changes made while the
            // view was hidden, and so not observed, are shown at once.
            SelectAppointmentMakingContentView();
            _viewModel.AddListeners();
            _viewModel.RefreshStateIfNeeded();
        }

        public void OnDisappearing()
        {
            _viewModel.PropertyChanged -= HandleOnViewModelPropertyChanged;
            _viewModel.RemoveListeners();
        }

        private void HandleOnViewModelPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(_viewModel.AppointmentMakingState))
            {
                SelectAppointmentMakingContentView();
            }
        }

        private void SelectAppointmentMakingContentView()
        {
            switch (_viewModel.AppointmentMakingState)
            {
                case AppointmentMakingState.AppointmentList:
                    // Each child view is created anew and inherits this view's binding context,
                    // the shared view model.
                    Content = new IncomingAppointmentsListView();
                    break;

                case AppointmentMakingState.EmptyAppointmentList:
                    Content = new EmptyAppointmentListView();
                    break;

                case AppointmentMakingState.NeedToUpdateContactInfo:
                    Content = new NeedToUpdateContactInfoView();
                    break;

                // NotVisible, and any state not listed, leaves the area empty.
                default:
                    Content = null;
                    break;
            }
        }
    }
}
