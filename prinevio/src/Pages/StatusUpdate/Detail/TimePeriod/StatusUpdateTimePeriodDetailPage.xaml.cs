/*
 * Shows a time-period status question and checks its dates. The constructor resolves the view
 * model from the dependency resolver and gives it the question. Each date picker's Unfocused event
 * triggers validation of the matching view-model date. The handlers are attached in OnAppearing
 * and detached in both OnDisappearing and RemoveListenersOnDispose.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Model.StatusUpdate.Declaration.Statements;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using NormeZo.DI;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.TimePeriod
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateTimePeriodDetailPage : PeContentPage
    {
        public StatusUpdateTimePeriodDetailPage(StatusStatement<TimePeriodDeclarationEvent> question) : base(DependencyResolver.Current.Resolve<StatusUpdateTimePeriodDetailViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The question is assigned after InitializeComponent, once the XAML has been loaded.
            Vm.QuestionSource = question;
        }
        public StatusUpdateTimePeriodDetailViewModel Vm => base.Vm<StatusUpdateTimePeriodDetailViewModel>();

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Subscribing on each appearance pairs with the unsubscribe in OnDisappearing, so
            // repeated visits never stack duplicate validations.
            StartDatePicker.Unfocused += HandleOnFocusStartDate;
            EndDatePicker.Unfocused += HandleOnFocusEndDate;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            StartDatePicker.Unfocused -= HandleOnFocusStartDate;
            EndDatePicker.Unfocused -= HandleOnFocusEndDate;
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            // Detaching again after OnDisappearing is harmless, because removing a handler that is
            // not attached does nothing.
            StartDatePicker.Unfocused -= HandleOnFocusStartDate;
            EndDatePicker.Unfocused -= HandleOnFocusEndDate;
        }

        private void HandleOnFocusStartDate(object sender, FocusEventArgs e)
        {
            // Runs when the start picker loses focus, despite the handler's name.
            Vm.StartDate.Validate();
        }

        private void HandleOnFocusEndDate(object sender, FocusEventArgs e)
        {
            Vm.EndDate.Validate();
        }
    }
}
