/*
 * Runs the time-period detail step on top of the shared status-update detail base, adding start
 * and end date fields and analytics calls. Each submit, cancel and back override reports to the
 * tracker first and then returns the base implementation's task. Both dates are ValidableField
 * instances. Their PropertyChanged notifications are passed on as changes to the derived Valid and
 * ErrorMessage properties, so bindings refresh when validation state moves. InitField copies the
 * fields from the declaration, ClearField swaps in new ones, and ClearEvents detaches the relay
 * handlers again.
 */
using GalaSoft.MvvmLight.Views;
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Popups;
using NormeZo.Dialogs;
using SeldeTo.Core.ActionsManager;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.TimePeriod
{
    public class StatusUpdateTimePeriodDetailViewModel : StatusUpdateDetailViewModelBase<TimePeriodDeclarationEvent>
    {
        private readonly StatusUpdateTimePeriodDetailPageTracker _tracker;
        private ValidableField<DateTime> _startDate;
        private ValidableField<DateTime> _endDate;

        public StatusUpdateTimePeriodDetailViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IDialogManager dialogManager,
            IUserStatusDeclarationModel userStatusDeclarationManager,
            StatusUpdateTimePeriodDetailPageTracker tracker,
            IModalActionsManager modalActionsManager,
            IPopupService popupService,
            StatusUpdateBasePageTracker baseTracker) :
            base(session, navigationService, dialogManager, userStatusDeclarationManager, baseTracker, modalActionsManager, popupService)
        {
            _tracker = tracker;
        }

        /// <summary>
        /// This base hook is used here to record the page-launched screen view.
        /// </summary>
        public override void SendQuestionSourceChanged()
        {
            _tracker.PageLaunched(this);
        }

        public override void SendHelpButtonClicked()
        {
            _tracker.HelpButtonClicked(this);
        }

        #region Clean-up & Fields init/clear

        /// <summary>
        /// Base cleanup runs first, then ClearEvents detaches the date-field handlers.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            ClearEvents();
        }

        public override void InitField()
        {
            // Assigning through the properties rather than the backing fields makes the setters
            // attach the relay handlers and raise change notifications.
            StartDate = Declaration.StartDate;
            EndDate = Declaration.EndDate;
        }

        public override void ClearField()
        {
            // Each new field is built with a null argument and passes through its setter, so it
            // gets a relay handler too.
            StartDate = new ValidableField<DateTime>(null);
            EndDate = new ValidableField<DateTime>(null);
        }

        #endregion

        #region Validation

        public override Task SubmitWhenValid()
        {
            // The next-page event is recorded on every call, before the base submission runs,
            // whatever that submission then does.
            _tracker.GoToNextPage(this);

            return base.SubmitWhenValid();
        }

        #endregion

        #region Action on NavBar

        /// <summary>
        /// Like GoBack, this tracks the click first and then returns the base task unchanged.
        /// </summary>
        public override Task Cancel()
        {
            _tracker.CancelClicked(this);
            return base.Cancel();
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        #endregion

        public override string Title => AppResources.StatusUpdateTimePeriodDetailTitle;

        /// <summary>
        /// Base events are cleared first. The null checks cover a field that was never assigned or
        /// was set to null. Removal matches the same method that the setter added.
        /// </summary>
        public override void ClearEvents()
        {
            base.ClearEvents();
            if (StartDate != null)
            {
                StartDate.PropertyChanged -= HandleStartDateValidation;
            }

            if (EndDate != null)
            {
                EndDate.PropertyChanged -= HandleEndDateValidation;
            }
        }

        #region Start date

        public ValidableField<DateTime> StartDate
        {
            get => _startDate;
            set
            {
                // The handler is attached to the new value. StartDateValid is raised along with
                // StartDate because its value depends on the field. A null value attaches nothing,
                // and StartDateValid then reads true.
                _startDate = value;
                if (StartDate != null)
                {
                    StartDate.PropertyChanged += HandleStartDateValidation;
                }
                RaisePropertyChanged(() => StartDate);
                RaisePropertyChanged(() => StartDateValid);
            }
        }

        public void HandleStartDateValidation(object sender, PropertyChangedEventArgs e)
        {
            // Notifications are routed by property name: IsValid refreshes StartDateValid,
            // ErrorMessage refreshes StartDateErrorMessage, and any other name is ignored.
            if (e.PropertyName == nameof(ValidableField<DateTime>.IsValid))
            {
                RaisePropertyChanged(() => StartDateValid);
            }
            else if (e.PropertyName == nameof(ValidableField<DateTime>.ErrorMessage))
            {
                RaisePropertyChanged(() => StartDateErrorMessage);
            }
        }

        /// <summary>
        /// A missing field counts as valid, and its error message is returned as an empty string.
        /// </summary>
        public bool StartDateValid => StartDate == null || StartDate.IsValid;
        public string StartDateErrorMessage
        {
            get
            {
                if (StartDate == null) return string.Empty;

                return StartDate.ErrorMessage;
            }
        }

        #endregion

        #region End date

        public ValidableField<DateTime> EndDate
        {
            get => _endDate;
            set
            {
                // This mirrors the StartDate setter and attaches HandleEndDateValidation instead.
                _endDate = value;
                if (EndDate != null)
                {
                    EndDate.PropertyChanged += HandleEndDateValidation;
                }
                RaisePropertyChanged(() => EndDate);
                RaisePropertyChanged(() => EndDateValid);
            }
        }

        public void HandleEndDateValidation(object sender, PropertyChangedEventArgs e)
        {
            // This is the same name-based routing as the start-date handler, feeding EndDateValid
            // and EndDateErrorMessage.
            if (e.PropertyName == nameof(ValidableField<DateTime>.IsValid))
            {
                RaisePropertyChanged(() => EndDateValid);
            }
            else if (e.PropertyName == nameof(ValidableField<DateTime>.ErrorMessage))
            {
                RaisePropertyChanged(() => EndDateErrorMessage);
            }
        }

        /// <summary>
        /// As with the start date, a null field counts as valid and has an empty error message.
        /// </summary>
        public bool EndDateValid => EndDate == null || EndDate.IsValid;
        public string EndDateErrorMessage
        {
            get
            {
                if (EndDate == null) return string.Empty;

                return EndDate.ErrorMessage;
            }
        }

        #endregion
    }
}
