/*
 * View model for the work step of a status update, holding two validable text fields for hours and
 * salary. The fields come from the declaration, and changes to their validity or error text are
 * re-raised as this view model's own notifications. Submit, cancel and back each send an analytics
 * event through the tracker before handing off to the base class. Field setters attach a
 * validation handler to each new field, and ClearEvents detaches the handlers from the current
 * fields.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Declaration.Events;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Popups;
using SeldeTo.Core.ActionsManager;
using NormeZo.Dialogs;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.Work
{
    /// <summary>
    /// The generic argument fixes the declaration event type, whose Declaration supplies the
    /// WorkedHours and Salary fields read in InitField.
    /// </summary>
    public class StatusUpdateWorkDetailViewModel : StatusUpdateDetailViewModelBase<WorkDeclarationEvent>
    {
        private readonly StatusUpdateWorkDetailPageTracker _tracker;

        /// <summary>
        /// Contains the hours where you work last month
        /// </summary>
        private ValidableField<string> _hours;

        /// <summary>
        /// Contains the salary
        /// </summary>
        private ValidableField<string> _salary;
        
        /// <summary>
        /// StatusUpdateWorkDetailViewModel constructor.
        /// </summary>
        /// <param name="session">Access the current user session</param>
        /// <param name="navigationService">Navigation between pages</param>
        /// <param name="dialogService">Manager that displays the page (Dialog, Navigate, etc)</param>
        /// <param name="userStatusDeclarationManager">Access the object that stores the user's answer to the status declaration</param>
        /// <param name="tracker">Contains the page analytics</param>
        public StatusUpdateWorkDetailViewModel(ISessionManager session,
                                               ILoginNavigationService navigationService,
                                               IDialogManager dialogService,
                                               IUserStatusDeclarationModel userStatusDeclarationManager,
                                               StatusUpdateWorkDetailPageTracker tracker,
                                               IModalActionsManager modalActionsManager,
                                               IPopupService popupService, 
                                               StatusUpdateBasePageTracker baseTracker) 
            : base(session, navigationService, dialogService, userStatusDeclarationManager, baseTracker, modalActionsManager, popupService)
        {
            _tracker = tracker;
        }

        /// <summary>
        /// Send analytics that the page has been launched
        /// </summary>
        public override void SendPageLaunched()
        {
            _tracker.PageLaunched(this);
        }

        /// <summary>
        /// Send analytics that the help button has been clicked
        /// </summary>
        public override void SendHelpButtonClicked()
        {
            _tracker.HelpButtonClicked(this);
        }

        /// <summary>
        /// Runs the base cleanup, then detaches this page's field handlers.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();
            ClearEvents();
        }

        /// <summary>
        /// Assigns the declaration's own field objects through the setters, so each one gets a
        /// validation handler and bindings re-read the validity state.
        /// </summary>
        public override void InitField()
        {
 	        Hours = Declaration.WorkedHours;
            Salary = Declaration.Salary;
        }

        /// <summary>
        /// Resets both inputs to new fields holding null, going through the setters so handlers are
        /// attached and the UI is notified.
        /// </summary>
        public override void ClearField()
        {
            Hours = new ValidableField<string>(null);
            Salary = new ValidableField<string>(null);
        }

        /// <summary>
        /// The analytics event is sent synchronously before the base submission task starts, so it
        /// is recorded whatever that task later does.
        /// </summary>
        public override Task SubmitWhenValid()
        {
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

        /// <summary>
        /// Null checks cover the case where InitField or ClearField has not yet assigned the
        /// fields. Handlers are removed only from the objects currently held.
        /// </summary>
        public override void ClearEvents()
        {
            base.ClearEvents();

            if (Hours != null)
            {
                Hours.PropertyChanged -= HandleHoursValidation;
            }

            if (Salary != null)
            {
                Salary.PropertyChanged -= HandleSalaryValidation;
            }
        }

        public override string Title => AppResources.StatusUpdateWorkDetailTitle; 

        public ValidableField<string> Hours
        {
            get => _hours;
            // Raising HoursValid together with Hours matters because validity derives from the
            // field object, and replacing it changes the answer without the field itself raising
            // anything.
            set
            {
                _hours = value;

                if (Hours != null)
                {
                    Hours.PropertyChanged += HandleHoursValidation;
                }

                RaisePropertyChanged(() => Hours);
                RaisePropertyChanged(() => HoursValid);
            }
        }

        /// <summary>
        /// nameof(Hours.IsValid) evaluates to the plain string "IsValid", so this matches the
        /// field's own property names. Any other property change, such as the value, is ignored
        /// here.
        /// </summary>
        public void HandleHoursValidation(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Hours.IsValid))
            {
                RaisePropertyChanged(() => HoursValid);
            }
            else if (e.PropertyName == nameof(Hours.ErrorMessage))
            {
                RaisePropertyChanged(() => HoursErrorMessage);
            }
        }

        /// <summary>
        /// A missing field counts as valid, so no error state shows before the fields are assigned.
        /// </summary>
        public bool HoursValid => Hours == null || Hours.IsValid;

        /// <summary>
        /// Gives an empty string rather than null when no field is set.
        /// </summary>
        public string HoursErrorMessage => Hours == null ? string.Empty : Hours.ErrorMessage;

        public ValidableField<string> Salary
        {
            get => _salary;
            set
            {
                _salary = value;

                if (Salary != null)
                {
                    Salary.PropertyChanged += HandleSalaryValidation;
                }

                RaisePropertyChanged(() => Salary);
                RaisePropertyChanged(() => SalaryValid);
            }
        }

        /// <summary>
        /// Same mapping as HandleHoursValidation, translating the salary field's IsValid and
        /// ErrorMessage changes into SalaryValid and SalaryErrorMessage.
        /// </summary>
        public void HandleSalaryValidation(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Salary.IsValid))
            {
                RaisePropertyChanged(() => SalaryValid);
            }
            else if (e.PropertyName == nameof(Salary.ErrorMessage))
            {
                RaisePropertyChanged(() => SalaryErrorMessage);
            }
        }

        /// <summary>
        /// Null is treated as valid, matching HoursValid.
        /// </summary>
        public bool SalaryValid => Salary == null || Salary.IsValid;

        public string SalaryErrorMessage => Salary == null ? string.Empty : Salary.ErrorMessage;

    }
}
