/*
 * Code-behind for a page that edits a start date and an end date. The constructor hands the
 * navigation parameter to the view model and loads the XAML, then hides the platform navigation
 * bar in favour of the page's own bar. When either date picker loses focus, the page asks the view
 * model to validate that date. Focus handlers are attached on construction and detached on
 * dispose.
 */
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DatePage
{
    public partial class DacSituationDatePage : PeContentPage, IPageWithNavigationBar
    {
        public DacSituationDatePage(IDacSituationDatePageViewModel viewModel, object parameter) : base(viewModel)
        {
            // The parameter reaches the view model before the XAML elements are created.
            Vm.InitWithParams(parameter);
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // This must follow InitializeComponent, because the named pickers are only assigned
            // when the XAML loads.
            AddListenersOnContruction();
        }

        private IDacSituationDatePageViewModel Vm => Vm<IDacSituationDatePageViewModel>();

        public NavigationBar GetNavigationBar() => MyNavigationBar;

        private void AddListenersOnContruction()
        {
            StartDatePicker.Unfocused += HandleOnStartDatePickerUnfocused;
            EndDatePicker.Unfocused += HandleOnEndDatePickerUnfocused;
        }

        /// <summary>
        /// This removes exactly the handlers added in AddListenersOnContruction, so the pickers
        /// stop calling into the view model after disposal.
        /// </summary>
        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
            EndDatePicker.Unfocused -= HandleOnEndDatePickerUnfocused;
        }

        /// <summary>
        /// Validation runs only when focus leaves the picker, not on each date change.
        /// </summary>
        private void HandleOnStartDatePickerUnfocused(object sender, FocusEventArgs args) { Vm.ValidateStartDate(); }

        private void HandleOnEndDatePickerUnfocused(object sender, FocusEventArgs args) { Vm.ValidateEndDate(); }
    }
}
