/*
 * Page of the retirement departure step. The view model is resolved and given the status change
 * before InitializeComponent, so the bindings see it. While the page is visible, leaving the date
 * picker validates the start date and each yes/no tap validates the job-search answer. Those
 * handlers are attached on appearing and detached on disappearing and again on dispose.
 */
using System;
using prinevio.Sources.Model.StatusChange.Data;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.RetirementDeparture
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusChangeRetirementDepartureDeclarationPage : PeContentPage
    {
        public StatusChangeRetirementDepartureDeclarationPage(IStatusChangeData statusChange) : base(DependencyResolver.Current.Resolve<StatusChangeRetirementDepartureDeclarationViewModel>())
        {
            // Set before InitializeComponent, so bindings created from the XAML find the status
            // change already set.
            Vm.StatusChange = statusChange;
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Attached on every appearance and detached on every disappearance, so a page shown
            // again does not stack handlers.
            StartDatePicker.Unfocused += HandleOnStartDatePickerUnfocused;
            MyIsLookingForAJobSelector.Checked += HandleOnIsLookingForAJobChecked;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
            MyIsLookingForAJobSelector.Checked -= HandleOnIsLookingForAJobChecked;
        }

        public override void RemoveListenersOnDispose()
        {
            // Removing a handler that is not attached does nothing in C#, so detaching again after
            // OnDisappearing does no harm.
            base.RemoveListenersOnDispose();
            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
            MyIsLookingForAJobSelector.Checked -= HandleOnIsLookingForAJobChecked;
        }

        private void HandleOnStartDatePickerUnfocused(object sender, FocusEventArgs e)
        {
            // The date is validated when the picker loses focus, not on each change.
            Vm.StartDate.Validate();
        }

        private void HandleOnIsLookingForAJobChecked(object sender, EventArgs e)
        {
            // Checked comes after the selector stores the answer, so validation checks the new
            // value.
            Vm.IsLookingForAJob.Validate();
        }

        public StatusChangeRetirementDepartureDeclarationViewModel Vm => Vm<StatusChangeRetirementDepartureDeclarationViewModel>();
    }
}
