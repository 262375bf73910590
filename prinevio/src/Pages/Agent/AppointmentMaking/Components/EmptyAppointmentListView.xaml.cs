/*
 * Hands the start button the view model's appointment command, resolved from the dependency
 * container.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Components
{
        public partial class EmptyAppointmentListView
        {
            private readonly IAppointmentMakingViewModel _viewModel =
                NormeZo.DI.DependencyResolver.Current.Resolve<IAppointmentMakingViewModel>();
            public EmptyAppointmentListView()
            {
                InitializeComponent();
                // Must follow InitializeComponent, which creates the button.
                StartAppointmentButton.ClickedCommand = _viewModel.MakeAppointmentCommand;
            }
        }
    }
