/*
 * Page that takes its view model from the dependency resolver, loads it with the given parameters,
 * builds the XAML controls and hides the platform navigation bar in favour of its own. When the
 * start date, end date or name control loses focus, it re-validates the matching field of the view
 * model's answer. Focus leaving one date also re-checks the other date if that one is invalid.
 */
using SeldeTo.Core.Component;
using NormeZo.DI;
using SeldeTo.Core.Component.Navigation.Page;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.TrainingAndInternship
{
    public partial class DacTrainingAndInternshipPage: PeContentPage, IPageWithNavigationBar
    {
        public DacTrainingAndInternshipPage(DacTrainingAndInternshipPageInitParams initParams) : base(DependencyResolver.Current.Resolve<DacTrainingAndInternshipViewModel>())
        {

            // This runs before InitializeComponent, so the view model already holds the parameters
            // when the XAML controls are created.
            Vm.InitWithParams(initParams);

            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            AddListenersOnContruction();
        }

        public NavigationBar GetNavigationBar()
        {
            return MyNavigationBar;
        }

        private void AddListenersOnContruction()
        {
            StartDatePicker.Unfocused += HandleOnUnfocusedStartDate;
            EndDatePicker.Unfocused += HandleUnfocusedEndDate;
            NameEntry.Unfocused += HandleUnfocusedName;
        }

        public override void RemoveListenersOnDispose()
        {
            // These lines match AddListenersOnContruction one for one, so each handler subscribed
            // there is unsubscribed here.
            StartDatePicker.Unfocused -= HandleOnUnfocusedStartDate;
            EndDatePicker.Unfocused -= HandleUnfocusedEndDate;
            NameEntry.Unfocused -= HandleUnfocusedName;
            base.RemoveListenersOnDispose();

        }

        private bool PeriodIsNotNull
        {
            // This is false when either Vm or AnswerDetail is null, so every focus handler skips
            // validation instead of throwing.
            get => Vm?.AnswerDetail != null;
        }

        void HandleOnUnfocusedStartDate(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if ( PeriodIsNotNull)
            {
                Vm.AnswerDetail.StartDate.Validate();

                // An end date already flagged invalid is re-validated after the start date
                // changes, so its error state can update; a valid end date is left alone.
                if (!Vm.AnswerDetail.EndDate.IsValid)
                {
                    Vm.AnswerDetail.EndDate.Validate();
                }
            }
        }

        void HandleUnfocusedEndDate(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if (PeriodIsNotNull)
            {
                Vm.AnswerDetail.EndDate.Validate();

                // This repeats the start-date pairing with the two dates swapped.
                if (!Vm.AnswerDetail.StartDate.IsValid)
                {
                    Vm.AnswerDetail.StartDate.Validate();
                }
            }
        }

        void HandleUnfocusedName(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if (PeriodIsNotNull)
            {
                Vm.AnswerDetail.Name.Validate();
            }
        }

        public DacTrainingAndInternshipViewModel Vm
        {
            get => Vm<DacTrainingAndInternshipViewModel>();
        }
    }
}
