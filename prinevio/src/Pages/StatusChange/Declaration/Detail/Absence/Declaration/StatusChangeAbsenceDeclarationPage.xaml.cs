/*
 * Page for declaring an absence within a status change: it takes a view model from the dependency
 * resolver, gives it the status-change data, and links date pickers and a job-search selector to
 * the view model's validation. Handlers attach on appearing and detach both on disappearing and on
 * dispose, so each appearance adds one subscription. When a date picker loses focus, that date is
 * validated and the remaining absence days are recomputed.
 */
using System;
using Xamarin.Forms;
using prinevio.Sources.Pages.Component;
using NormeZo.UIComponents.Views.Labels;
using NormeZo.Forms.Extras.Converters;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using System.Runtime.CompilerServices;
using NormeZo.DI;
using prinevio.Sources.Model.StatusChange.Data;
using prinevio.Sources.Pages.StatusChange.Declaration.Detail.Components;
using NormeZo.Commons.Components;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.Absence.Declaration
{
    public partial class StatusChangeAbsenceDeclarationPage : PeContentPage
    {

        public StatusChangeAbsenceDeclarationPage(IStatusChangeData statusChange) : base(context: DependencyResolver.Current.Resolve<StatusChangeAbsenceDeclarationViewModel>())
        {
            // Assigned before InitializeComponent, so the view model already holds the data when
            // the XAML controls are built.
            Vm.StatusChange = statusChange;

            this.InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            StartDatePicker.Unfocused += HandleOnStartDatePickerUnfocused;
            EndDatePicker.Unfocused += HandleOnEndDatePickerUnfocused;
            MyIsLookingForAJobSelector.Checked += HandleOnIsLookingForAJobChecked;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Removing a handler that is not attached does nothing, so detaching here and again in
            // RemoveListenersOnDispose is harmless.
            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
            EndDatePicker.Unfocused -= HandleOnEndDatePickerUnfocused;
            MyIsLookingForAJobSelector.Checked -= HandleOnIsLookingForAJobChecked;
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
            EndDatePicker.Unfocused -= HandleOnEndDatePickerUnfocused;
            MyIsLookingForAJobSelector.Checked -= HandleOnIsLookingForAJobChecked;
        }

        /// <summary>
        /// Validation and recalculation run only when the picker loses focus, not on every date
        /// change.
        /// </summary>
        void HandleOnStartDatePickerUnfocused(object sender, FocusEventArgs e)
        {
            Vm.StartDate.Validate();
            Vm.UpdateAbsenceDaysLeft();
        }

        void HandleOnEndDatePickerUnfocused(object sender, FocusEventArgs e)
        {
            Vm.EndDate.Validate();
            Vm.UpdateAbsenceDaysLeft();
        }

        void HandleOnIsLookingForAJobChecked(object sender, EventArgs e)
        {
            Vm.IsLookingForAJob.Validate();
        }

        /// <summary>
        /// Typed access to the view model resolved in the constructor and handed to the base class.
        /// </summary>
        public StatusChangeAbsenceDeclarationViewModel Vm
        {
            get { return Vm<StatusChangeAbsenceDeclarationViewModel>(); }
        }
    }
}
