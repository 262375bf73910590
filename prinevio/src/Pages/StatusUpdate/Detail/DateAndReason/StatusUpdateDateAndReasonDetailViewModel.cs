/*
 * View model for a status update detail page where the user enters a start date and picks a reason
 * from a fixed list, built on a generic base that holds a DateAndReasonDeclarationEvent. InitField
 * copies the declaration's date and reason fields into StartDate and ReasonSelected, and
 * ClearField replaces them with new empty fields. Each setter subscribes to the field's
 * PropertyChanged, so IsValid and ErrorMessage changes show up as flat properties the view can
 * bind to. ClearEvents detaches these handlers. Cancel, back, next and help report to the page
 * tracker before the base is called.
 */
using System;
using System.Collections.Immutable;
using System.Threading.Tasks;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Model.StatusUpdate.Utils;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Popups;
using SeldeTo.Core.ActionsManager;
using NormeZo.Dialogs;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.DateAndReason
{
    public class StatusUpdateDateAndReasonDetailViewModel : StatusUpdateDetailViewModelBase<DateAndReasonDeclarationEvent>
    {
        /// <summary>
        /// This is the tracker for this page only, kept apart from the base tracker passed to the
        /// base constructor.
        /// </summary>
        private readonly StatusUpdateDateAndReasonDetailPageTracker _tracker;

        private ValidableField<DateTime> _startDate;
        private ValidableField<string> _reasonSelected;
        private ImmutableList<string> _reasonsItems;

        public StatusUpdateDateAndReasonDetailViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            IDialogManager dialogService,
            IUserStatusDeclarationModel userStatusDeclarationManager,
            StatusUpdateDateAndReasonDetailPageTracker tracker,
            IModalActionsManager modalActionsManager,
            IPopupService popupService,
            StatusUpdateBasePageTracker baseTracker)
            : base(session, navigationService, dialogService, userStatusDeclarationManager, baseTracker, modalActionsManager, popupService)
        {
            _tracker = tracker;
            // The reason choices come from a static list and are set once here.
            ReasonsItems = StopLookingForAJobReasonHelper.ReasonList;
        }

        public override void SendQuestionSourceChanged()
        {
            // This override reports the page-launch screen view to the tracker.
            _tracker.PageLaunched(this);
        }

        public override void SendHelpButtonClicked()
        {
            _tracker.HelpButtonClicked(this);
        }

        public override void Cleanup()
        {
            base.Cleanup();
            // Runs after base cleanup and detaches the field handlers that the setters attached.
            ClearEvents();
        }

        public override void InitField()
        {
            // Assigning through the properties rather than the backing fields attaches the
            // validation handlers and raises the change notifications.
            StartDate = Declaration.Date;
            ReasonSelected = Declaration.Reason;
        }

        public override void ClearField()
        {
            // New fields are assigned instead of null, so handlers get attached and the bound
            // properties keep reading from a field.
            StartDate = new ValidableField<DateTime>(null);
            ReasonSelected = new ValidableField<string>(null);
        }

        public override Task SubmitWhenValid()
        {
            // The next-page event is recorded before handing off to the base, whatever the base
            // then does.
            _tracker.GoToNextPage(this);
            return base.SubmitWhenValid();
        }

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

        public override void ClearEvents()
        {
            base.ClearEvents();
            // These null checks cover the state before InitField or ClearField has assigned a
            // field.
            if (StartDate != null)
            {
                StartDate.PropertyChanged -= HandleStartDateValidation;
            }
            if (ReasonSelected != null)
            {
                ReasonSelected.PropertyChanged -= HandleReasonSelectedValidation;
            }
        }

        public override string Title => AppResources.StatusUpdateDateAndReasonDetailTitle;

        public ValidableField<DateTime> StartDate
        {
            get { return _startDate; }
            set
            {
                _startDate = value;
                if (StartDate != null)
                {
                    StartDate.PropertyChanged += HandleStartDateValidation;
                }
                // StartDateValid is raised as well because it is derived from the new field.
                RaisePropertyChanged(() => StartDate);
                RaisePropertyChanged(() => StartDateValid);
            }
        }

        public void HandleStartDateValidation(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Maps the field's own property names onto this view model's flat ones. Any other name
            // is ignored.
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
        /// A missing field counts as valid, so no error shows before a field is assigned.
        /// </summary>
        public bool StartDateValid => StartDate == null || StartDate.IsValid;

        public string StartDateErrorMessage
        {
            get
            {
                if (StartDate == null)
                {
                    // Returns an empty string rather than null when there is no field, so a
                    // binding gets text to show.
                    return string.Empty;
                }
                return StartDate.ErrorMessage;
            }
        }

        public ImmutableList<string> ReasonsItems
        {
            get { return _reasonsItems; }
            set
            {
                _reasonsItems = value;

                RaisePropertyChanged(() => ReasonsItems);
            }
        }

        public ValidableField<string> ReasonSelected
        {
            get { return _reasonSelected; }
            set
            {
                _reasonSelected = value;
                if (ReasonSelected != null)
                {
                    ReasonSelected.PropertyChanged += HandleReasonSelectedValidation;
                }
                // The value and validity derived from the new field are raised along with the
                // field itself.
                RaisePropertyChanged(() => ReasonSelected);
                RaisePropertyChanged(() => ReasonSelectedValue);
                RaisePropertyChanged(() => ReasonSelectedValid);
            }
        }

        public void HandleReasonSelectedValidation(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Uses the same mapping as HandleStartDateValidation, applied to the reason field.
            if (e.PropertyName == nameof(ValidableField<string>.IsValid))
            {
                RaisePropertyChanged(() => ReasonSelectedValid);
            }
            else if (e.PropertyName == nameof(ValidableField<string>.ErrorMessage))
            {
                RaisePropertyChanged(() => ReasonSelectedErrorMessage);
            }
        }

        public string ReasonSelectedValue
        {
            get
            {
                if (ReasonSelected == null)
                {
                    return string.Empty;
                }
                return ReasonSelected.Value;
            }
            set
            {
                // With no field the value is dropped, but the change is still raised, so a binding
                // rereads and gets the empty string.
                if (ReasonSelected != null)
                {
                    ReasonSelected.Value = value;
                }
                RaisePropertyChanged(() => ReasonSelectedValue);
            }
        }

        /// <summary>
        /// Follows the same rule as StartDateValid: a null field counts as valid.
        /// </summary>
        public bool ReasonSelectedValid => ReasonSelected == null || ReasonSelected.IsValid;

        public string ReasonSelectedErrorMessage
        {
            get
            {
                // Returns empty rather than null, matching StartDateErrorMessage.
                if (ReasonSelected == null)
                {
                    return string.Empty;
                }
                return ReasonSelected.ErrorMessage;
            }
        }
    }
}
