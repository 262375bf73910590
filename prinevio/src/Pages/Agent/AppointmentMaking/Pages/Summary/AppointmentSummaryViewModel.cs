/*
 * Drives the appointment summary page. It reads and edits the manager's shared AppointmentRequest
 * and reports each user action to the page tracker. Init must run before the page appears: it
 * decides whether a reminder applies and whether the user has to pick one, presets the reminder
 * type when no pick is required, and sets CanConfirm. OnAppearing then logs those results. Picking
 * a reminder writes the type and a matching contact point into the request and enables
 * confirmation, and ContinueCommand logs the click and navigates to the confirmation page.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using prinevio.Sources.Model.AppointmentMaking;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentTypeChoice;
using prinevio.Sources.Services.Authenticated;
using NormeZo.Time.NodaTime;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Summary
{
    public class AppointmentSummaryViewModel : PeViewModelBase, IAppointmentSummaryViewModel
    {

        private readonly IAppointmentMakingManager _manager;
        private readonly IAppointmentSummaryPageTracker _tracker;

        private ICommand _selectReminderChoiceCommand;
        private ICommand _continueCommand;
        private Boolean _canConfirm;

        public AppointmentSummaryViewModel(ISessionManager session, ILoginNavigationService navigationService, IAppointmentSummaryPageTracker tracker, IAppointmentMakingManager manager) : base(session, navigationService)
        {
            _tracker = tracker;
            _manager = manager;
        }

        public void Init()
        {
            // A reminder applies only when IsAfter reports the start date later than tomorrow's
            // date (today plus one day), so appointments today or tomorrow get no reminder.
            HasReminder = AppointmentRequest.StartDateTime.Date.IsAfter(DateTime.Today.AddDays(1));
            // A pick is required only when a reminder applies and the phone string starts with
            // "06" or "07". Phone must not be null here, or StartsWith throws.
            MustSelectReminder = HasReminder && (AppointmentRequest.Phone.StartsWith("06") || AppointmentRequest.Phone.StartsWith("07"));

            // When a pick is required, the type already stored on the request is kept as is.
            if (!MustSelectReminder)
            {
                ReminderType = HasReminder ? ReminderType.Email : ReminderType.None;
            }

            // With a required pick and a stored type of None, this is false. It stays false until
            // SelectReminderChoiceCommand runs.
            CanConfirm = !HasReminder || ReminderType != ReminderType.None;
        }

        public override void OnAppearing()
        {
            _tracker.PageLaunched();
            // This reads state set by Init. If Init has not run, MustSelectReminder is still
            // false, so the flag is sent as true.
            _tracker.SetInitialReminderType(ReminderType, !MustSelectReminder);
            base.OnAppearing();
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked();
            return base.GoBack();
        }

        /// <summary>
        /// Sms maps to the phone, Email maps to the email address, and any other value, including
        /// None, clears the contact point to an empty string.
        /// </summary>
        private void SetReminderContactInfo(ReminderType reminderType)
        {
            switch (reminderType)
            {
                case ReminderType.Sms:
                    AppointmentRequest.ReminderContactPoint = AppointmentRequest.Phone;
                    break;

                case ReminderType.Email:
                    AppointmentRequest.ReminderContactPoint = AppointmentRequest.Email;
                    break;

                default:
                    AppointmentRequest.ReminderContactPoint = String.Empty;
                    break;
            }
        }

        #region reminder

        /// <summary>
        /// The command is created on first access and then reused. Any chosen type, even None,
        /// turns CanConfirm on.
        /// </summary>
        public ICommand SelectReminderChoiceCommand => _selectReminderChoiceCommand ?? (_selectReminderChoiceCommand = new ExclusiveCommand<ReminderType>(
                                                           reminderType =>
                                                           {
                                                               _tracker.ReminderClicked(reminderType);
                                                               ReminderType = reminderType;
                                                               CanConfirm = true;
                                                           }));

        // permet de simplifier quelque peu le binding depuis le code behind qui ne gère pas les tracking
        public ICommand ContinueCommand => _continueCommand ?? (_continueCommand = new ExclusiveCommand(
                                               async () =>
                                               {
                                                   // The click is tracked before the navigation is
                                                   // awaited, so it is recorded even if the navigation
                                                   // fails.
                                                   _tracker.ConfirmClicked();
                                                   await NavigationService.NavigateTo("AppointmentConfirmationPage", true, false);
                                               }));

        #endregion reminder

        #region properties

        public AppointmentRequest AppointmentRequest => _manager.AppointmentRequest;

        public AppointmentType AppointmentType => AppointmentRequest.Type;

        public String AppointmentSubjectLabel => AppointmentRequest.Subject.Label;

        public DateTime AppointmentStartDateTime => AppointmentRequest.StartDateTime;

        public Int32 AppointmentDurationInMinutes => AppointmentRequest.DurationInMinutes;

        /// <summary>
        /// This is null when the request has no agency.
        /// </summary>
        public String AppointmentAddressLabel => AppointmentRequest.Agency?.FullAddressWithName;

        public DeafHelpAssistance AppointmentDeafHelpAssistance => AppointmentRequest.DeafHelpAssistance;

        public String AppointmentComment => AppointmentRequest.Comment;

        public String AppointmentEmail => AppointmentRequest.Email;

        public String AppointmentPhone => AppointmentRequest.Phone;

        public Boolean HasReminder { get; private set; }

        public Boolean MustSelectReminder { get; private set; }

        public ReminderType ReminderType
        {
            get => AppointmentRequest.ReminderType;
            internal set
            {
                // The guard means that setting the current value again neither refreshes the
                // contact point nor raises a notification.
                if (AppointmentRequest.ReminderType != value)
                {
                    AppointmentRequest.ReminderType = value;
                    // The contact point is updated before notifying, so bindings see a consistent
                    // request.
                    SetReminderContactInfo(value);
                    RaisePropertyChanged();
                }
            }
        }

        public Boolean CanConfirm
        {
            get => _canConfirm;
            private set
            {
                if (_canConfirm != value)
                {
                    _canConfirm = value;
                    RaisePropertyChanged();
                }
            }
        }

        #endregion properties
    }
}
