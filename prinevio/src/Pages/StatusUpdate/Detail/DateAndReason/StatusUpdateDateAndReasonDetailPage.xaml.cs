using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.StatusUpdate.Declaration.Statements;
using prinevio.Sources.Pages.StatusUpdate.Detail;
using SeldeTo.Core.Component.Navigation.Page;
using SeldeTo.Core.Localization;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.DateAndReason
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateDateAndReasonDetailPage : PeContentPage
    {
        public StatusUpdateDateAndReasonDetailPage(StatusStatement<DateAndReasonDeclarationEvent> question)
            : base(DependencyResolver.Current.Resolve<StatusUpdateDateAndReasonDetailViewModel>())
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            Vm.QuestionSource = question;

            // Preselects the reason picker with the view model's current reason, read after
            // QuestionSource is assigned; an empty or null value leaves the picker unselected.
            if (!string.IsNullOrEmpty(Vm.ReasonSelectedValue))
                ReasonPicker.SelectedItem = Vm.ReasonSelectedValue;
        }

        public StatusUpdateDateAndReasonDetailViewModel Vm
        {
            get => Vm<StatusUpdateDateAndReasonDetailViewModel>();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Handlers attach on each appearance and detach on disappearing, so repeated
            // navigation keeps at most one subscription per picker.
            ReasonPicker.Unfocused += HandleOnReasonPickerUnfocused;
            StartDatePicker.Unfocused += HandleOnStartDatePickerUnfocused;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            ReasonPicker.Unfocused -= HandleOnReasonPickerUnfocused;
            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();

            // Detaches again on dispose; removing a handler that is not attached leaves the event
            // unchanged, so this is harmless after OnDisappearing.
            ReasonPicker.Unfocused -= HandleOnReasonPickerUnfocused;
            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
        }

        void HandleOnStartDatePickerUnfocused(object sender, FocusEventArgs e)
        {
            // Validates the start date when the user leaves the date picker, not on each change.
            Vm.StartDate.Validate();
        }

        void HandleOnReasonPickerUnfocused(object sender, FocusEventArgs e)
        {
            // Validates the selected reason when the reason picker loses focus.
            Vm.ReasonSelected.Validate();
        }
    }
}
