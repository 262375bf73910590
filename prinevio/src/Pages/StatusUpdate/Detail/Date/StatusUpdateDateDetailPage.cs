/*
 * Shows one date question: the constructor resolves the view model from the dependency resolver,
 * gives it the question and hides the navigation bar. While the page is visible, leaving the start
 * date picker validates the start date.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using prinevio.Sources.Pages.Constants;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.DI;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.Date
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusUpdateDateDetailPage : PeContentPage
    {
        public StatusUpdateDateDetailPage(Model.StatusUpdate.Declaration.Statements.StatusStatement<Model.StatusUpdate.Declaration.Events.DateDeclarationEvent> question) : base(DependencyResolver.Current.Resolve<StatusUpdateDateDetailViewModel>())
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            Vm.QuestionSource = question;
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The handler is attached on appearing so that it is active only while the page is
            // visible; each appearance adds one subscription, and disappearing removes it.
            StartDatePicker.Unfocused += HandleOnStartDatePickerUnfocused;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
        }

        public override void RemoveListenersOnDispose()
        {
            base.RemoveListenersOnDispose();
            // Removing a handler that is not attached does nothing, so removing it here again
            // after disappearing does no harm.
            StartDatePicker.Unfocused -= HandleOnStartDatePickerUnfocused;
        }

        void HandleOnStartDatePickerUnfocused(object sender, FocusEventArgs e)
        {
            Vm.StartDate.Validate();
        }

        public StatusUpdateDateDetailViewModel Vm
        {
            get
            {
                return base.Vm<StatusUpdateDateDetailViewModel>();
            }
        }
    }
}
