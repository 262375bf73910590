/*
 * Builds the mail filter screen around a view model from the dependency resolver and keeps the
 * start and end date validation in step with the two date pickers. Picker handlers are attached in
 * OnAppearing and detached when the page is disposed. Losing focus on either picker validates both
 * dates wherever they are enabled, while a change to either picker's IsDateDefined property
 * revalidates only the end date.
 */
using NormeZo.DI;
using Xamarin.Forms;
using System.ComponentModel;

using SeldeTo.Core.Component.Navigation.Page;

namespace prinevio.Sources.Pages.Mail.Filter
{
    public partial class MailFilterPage : PeContentPage
    {
        public MailFilterPage() : base(DependencyResolver.Current.Resolve<MailFilterViewModel>())
        {
            // The view model's filter is initialised before InitializeComponent loads the XAML.
            Vm.InitFilter();

            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
        }

        protected override void OnAppearing()
        {
            AddListener();
            base.OnAppearing();
        }

        public override void RemoveListenersOnDispose()
        {
            RemoveListener();
            base.RemoveListenersOnDispose();
        }

        private void AddListener()
        {
            StartDatePicker.Unfocused += HandleOnStartDatePickerUnfocused;
            EndDatePicker.Unfocused += HandleOnEndDatePickerUnfocused;

            StartDatePicker.PropertyChanged += HandleOnStartDatePickerPropertyChanged;
            EndDatePicker.PropertyChanged += HandleOnEndDatePickerPropertyChanged;
        }

        private void RemoveListener()
        {
            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
            EndDatePicker.Unfocused -= HandleOnEndDatePickerUnfocused;
            StartDatePicker.PropertyChanged -= HandleOnStartDatePickerPropertyChanged;
            EndDatePicker.PropertyChanged -= HandleOnEndDatePickerPropertyChanged;
        }

        /// <summary>
        /// The start date is always validated here, and the end date is validated after it only
        /// while the end date is enabled.
        /// </summary>
        private void HandleOnStartDatePickerUnfocused(object sender, FocusEventArgs e)
        {
            Vm.StartDate.Validate();
            if (Vm.EndDateEnabled)
            {
                Vm.EndDate.Validate();
            }
        }

        /// <summary>
        /// Property changes other than IsDateDefined are ignored, and nothing is validated while
        /// the end date is disabled.
        /// </summary>
        private void HandleOnStartDatePickerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "IsDateDefined" && Vm.EndDateEnabled)
            {
                Vm.EndDate.Validate();
            }
        }

        private void HandleOnEndDatePickerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsDateDefined" && Vm.EndDateEnabled)
            {
                Vm.EndDate.Validate();
            }
        }

        /// <summary>
        /// This mirrors the start handler: the start date is validated first if enabled, then the
        /// end date is always validated.
        /// </summary>
        private void HandleOnEndDatePickerUnfocused(object sender, FocusEventArgs e)
        {
            if (Vm.StartDateEnabled)
            {
                Vm.StartDate.Validate();
            }
            Vm.EndDate.Validate();
        }

        private MailFilterViewModel Vm => Vm<MailFilterViewModel>();
    }
}
