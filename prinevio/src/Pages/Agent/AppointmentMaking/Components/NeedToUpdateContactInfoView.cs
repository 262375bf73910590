/*
 * Wires this stack layout's MainButton to the update-contact-info command of an appointment-making
 * view model that is resolved from the global dependency resolver.
 */
using SeldeTo.Core.Localization;
using NormeZo.DI;
using NormeZo.UIComponents.Controls.Buttons;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Views.Images;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Components
{
    public partial class NeedToUpdateContactInfoView : Xamarin.Forms.StackLayout
    {
        private readonly IAppointmentMakingViewModel _viewModel = DependencyResolver.Current.Resolve<IAppointmentMakingViewModel>();

        public NeedToUpdateContactInfoView()
        {
            // Must run before the next line, because MainButton is only created here and would
            // otherwise not exist when its command is assigned.
            InitializeComponent();

            MainButton.ClickedCommand = _viewModel.UpdateContactInfoCommand;
        }
    }
}
