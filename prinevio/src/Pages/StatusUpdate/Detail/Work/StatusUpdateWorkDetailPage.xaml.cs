/*
 * Shows a status update's work details, with the view model resolved from the dependency resolver
 * and fed the given statement. While the page is visible, it watches the view model's property
 * changes and moves accessibility focus to the hours or salary error label when that message
 * becomes non-blank.
 */
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.StatusUpdate.Declaration.Statements;
using System.ComponentModel;
using NormeZo.DI;
using NormeZo.UIComponents.Utils.Accessibility;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.Work
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateWorkDetailPage
    {
        public StatusUpdateWorkDetailPage(StatusStatement<WorkDeclarationEvent> question) : base(DependencyResolver.Current.Resolve<StatusUpdateWorkDetailViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            Vm.QuestionSource = question;
        }

        public StatusUpdateWorkDetailViewModel Vm => Vm<StatusUpdateWorkDetailViewModel>();

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribing on appearing, paired with the removal on disappearing, keeps repeated
            // show/hide cycles from stacking handlers.
            Vm.PropertyChanged += Vm_PropertyChanged;
        }

        void Vm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case nameof(Vm.HoursErrorMessage):
                    // A cleared message (null, empty or whitespace) leaves focus where it is, so
                    // only a shown error pulls the screen reader to it.
                    if (!string.IsNullOrWhiteSpace(Vm.HoursErrorMessage))
                    {
                        AccessibilityUtils.FocusOnElement(HoursErrorLabel);
                    }
                    break;
                case nameof(Vm.SalaryErrorMessage):
                    if (!string.IsNullOrWhiteSpace(Vm.SalaryErrorMessage))
                    {
                        AccessibilityUtils.FocusOnElement(SalaryErrorLabel);
                    }
                    break;
            }
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            Vm.PropertyChanged -= Vm_PropertyChanged;
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            // Removing again after OnDisappearing does no harm, since removing an unattached
            // handler does nothing.
            Vm.PropertyChanged -= Vm_PropertyChanged;
        }
    }
}
