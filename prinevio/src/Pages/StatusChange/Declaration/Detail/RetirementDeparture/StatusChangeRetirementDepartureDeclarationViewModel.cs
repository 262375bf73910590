/*
 * Retirement departure step of a status-change declaration. It takes the start date field from the
 * declaration when fields are set up, relays that field's error message changes as
 * StartDateErrorMessage, and reports launch, back and continue taps to the tracker. The page calls
 * Validate on both fields.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusChange.Declaration.Events;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.StatusChange.Declaration.Detail.RetirementDeparture
{
    /// <summary>
    /// Retirement step of a status-change declaration: the departure date and whether the user
    /// keeps looking for a job.
    /// </summary>
    public class StatusChangeRetirementDepartureDeclarationViewModel : StatusChangeDeclarationDetailViewModelBase
    {
        private ValidableField<DateTime> _startDate;
        private readonly StatusChangeRetirementDepartureDeclarationPageTracker _tracker;

        public StatusChangeRetirementDepartureDeclarationViewModel(ISessionManager session, ILoginNavigationService navigationService,
            StatusChangeRetirementDepartureDeclarationPageTracker tracker) : base(session, navigationService)
        {
            _tracker = tracker;
        }

        protected override void InitField()
        {
            // Base setup runs first; the start date below is read from the declaration it leaves
            // in StatusChange.
            base.InitField();
            // The declaration of this page is always a RetirementDepartureStatusChangeEvent.
            StartDate = ((RetirementDepartureStatusChangeEvent)StatusChange.Declaration).StartDate;
        }

        protected override void ClearEvents()
        {
            base.ClearEvents();
            // The guard covers a field that was never assigned.
            if (StartDate != null)
            {
                StartDate.PropertyChanged -= HandleStartDateValidation;
            }
        }

        public override void OnChildAppearing()
        {
            base.OnChildAppearing();
            _tracker.PageLaunched(this);
        }

        public ValidableField<DateTime> StartDate
        {
            get => _startDate;
            // Assigning a field subscribes to it so its error changes reach the page; null leaves
            // nothing attached, and bindings are told in both cases.
            set
            {
                _startDate = value;
                if (StartDate != null)
                {
                    StartDate.PropertyChanged += HandleStartDateValidation;
                }
                RaisePropertyChanged(() => StartDate);
            }
        }

        public void HandleStartDateValidation(object sender, PropertyChangedEventArgs e)
        {
            // Only error message changes are relayed; a new date value alone does not refresh
            // StartDateErrorMessage.
            if (e.PropertyName == nameof(ValidableField<DateTime>.ErrorMessage))
            {
                RaisePropertyChanged(() => StartDateErrorMessage);
            }
        }

        /// <summary>
        /// No field gives an empty message rather than null.
        /// </summary>
        public string StartDateErrorMessage => StartDate == null ? string.Empty : StartDate.ErrorMessage;

        public override int CurrentStep => 1;

        public override string Title => StatusChange.PageTitle;

        /// <summary>
        /// Continue taps are tracked through this override.
        /// </summary>
        protected override void TrackGoToSummary()
        {
            _tracker.ContinueClicked(this);
        }

        public override Task GoBack()
        {
            // The back tap is tracked before the base navigates back.
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }
    }
}
