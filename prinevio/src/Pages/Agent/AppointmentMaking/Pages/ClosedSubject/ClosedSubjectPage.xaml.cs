/*
 * Shows a closed-subject screen titled with the given subject name, hiding the navigation bar and
 * setting the call button's look and enabled state from the resolved view model.
 */
using Autofac;
using prinevio.Sources.Pages.Constants;
using NormeZo.DI;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SeldeTo.Core.Component.Navigation.Page;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.ClosedSubject
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ClosedSubjectPage : PeContentPage
    {
        IClosedSubjectViewModel Vm => Vm<ClosedSubjectViewModel>();

        public ClosedSubjectPage(string subjectName) : base(DependencyResolver.Current.Resolve<IClosedSubjectViewModel>())
        {
            Vm.Init();
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationBar.Title = subjectName;
            // Must run after InitializeComponent, which creates the XAML-named CallButton and
            // NavigationBar.
            InitializeCallButton();
        }

        private void InitializeCallButton()
        {
            // When calls are not allowed, the pressed variant of the sky colour marks the button
            // as inactive.
            CallButton.BackgroundColor = Vm.CanMakePhoneCall ? UIConstantsV2.SUMMER_SKY_COLOR : UIConstantsV2.SUMMER_SKY_COLOR.GetPressedColor();
            CallButton.IsEnabled = Vm.CanMakePhoneCall;
        }
    }
}
