/*
 * Drives the status-update calendar list page on top of the shared calendar base view model. On
 * each appearance it reports a page view, plans a local notification if one was requested
 * beforehand, and checks whether the model flags a new calendar date. If it does, it asks the user
 * whether to open the manage-my-calendar page, then clears the flag. The tips state is seeded from
 * HasNoPeriodInPhoneCalendar in Init. After that, the property-changed handler, closing the tips
 * and the add-to-calendar command can switch it off. Going back, closing the tips and adding to
 * the calendar are each reported to the tracker.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Calendar.Model;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.LocalNotifications;
using prinevio.Sources.Services.StatusUpdate.Calendar;
using prinevio.Sources.Model.Session;
using NormeZo.Application.LifeCycle;
using SeldeTo.Core.ActionsManager;
using NormeZo.Utils.Commands;
using NormeZo.Dialogs;

namespace prinevio.Sources.Pages.StatusUpdate.Calendar.List
{
    public class StatusUpdateCalendarListViewModel : StatusUpdateCalendarViewModelBase
    {
        private readonly StatusUpdateCalendarListPageTracker _tracker;
        private readonly IDialogManager _dialogManager;
        private readonly INewStatusUpdateCalendarLocalNotification _newStatusUpdateCalendarLocalNotification;
        /// <summary>
        /// The footer shows while the period count is at most this value. For example, 3 periods
        /// shows it and 4 hides it.
        /// </summary>
        private const int NB_PERIOD_TO_MAKE_FOOTER_VISIBLE = 3;

        private ExclusiveCommand _goToMyCalendarCommand;
        /// <summary>
        /// Set by NotifySaveNewStatusUpdateCalendarLocalNotification and consumed on the next
        /// OnAppearing.
        /// </summary>
        private bool _notifySaveNewStatusUpdateCalendarLocalNotification;
        private bool _showTips;

        public StatusUpdateCalendarListViewModel(
            ISessionManager session,
            ILoginNavigationService navigationService,
            StatusUpdateCalendarListPageTracker tracker,
            IStatusUpdatePeriod statusUpdatePeriod,
            IStatusUpdateCalendarService calendarService,
            IBareApplicationLifeCycle applicationLifeCycle,
            IModalActionsManager modalActionsManager,
            INewStatusUpdateCalendarLocalNotification newStatusUpdateCalendarLocalNotification,
            IDialogManager dialogManager)
            : base(
                  session,
                  navigationService,
                  statusUpdatePeriod,
                  calendarService,
                  applicationLifeCycle,
                  modalActionsManager)
        {
            _tracker = tracker;
            _dialogManager = dialogManager;
            _newStatusUpdateCalendarLocalNotification = newStatusUpdateCalendarLocalNotification;

            // The handler follows HasNoPeriodInPhoneCalendar only while tips are showing. Once
            // hidden, tips stay hidden even if that value turns true again. It writes the field
            // without raising ShowTips, so UpdateScreen raises ShowTips after
            // HasNoPeriodInPhoneCalendar.
            PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName.Equals(nameof(HasNoPeriodInPhoneCalendar)) && _showTips)
                {
                    _showTips = HasNoPeriodInPhoneCalendar;
                }
            };
        }

        /// <summary>
        /// Until this runs, _showTips is false and the handler above ignores changes, so tips would
        /// never show.
        /// </summary>
        public void Init()
        {
            _showTips = HasNoPeriodInPhoneCalendar;
        }

        /// <summary>
        /// Tracking and notification planning run first. The new-date prompt is awaited last, so
        /// the dialog waiting for the user does not delay them.
        /// </summary>
        public override async void OnAppearing()
        {
            base.OnAppearing();
            SendAnalyticsPageEvent();
            SaveNewStatusUpdateCalendarLocalNotification();
            await CheckAndResetNewDateInCalendarNotification();
        }

        private async Task CheckAndResetNewDateInCalendarNotification()
        {
            if (Model.HasNewDateInCalendar)
            {
                if (await _dialogManager.ShowMessageAsync(
                    AppResources.StatusUpdateCalendarNewDatePopupMessage,
                    AppResources.StatusUpdateCalendarNewDatePopupTitle,
                    AppResources.StatusUpdateCalendarNewDatePopupOkButton,
                    AppResources.StatusUpdateCalendarNewDatePopupCancelButton))
                {
                    await NavigationService.NavigateTo("StatusUpdateManageMyCalendarPage");
                }

                // The flag is cleared whichever button was chosen, after any navigation finishes,
                // so the prompt is not shown again on later appearances.
                Model.HasNewDateInCalendar = false;
            }
        }

        private void SendAnalyticsPageEvent()
        {
            _tracker.PageLaunched(this);
        }

        public void NotifySaveNewStatusUpdateCalendarLocalNotification()
        {
            _notifySaveNewStatusUpdateCalendarLocalNotification = true;
        }

        /// <summary>
        /// Does nothing unless a save was requested. Resetting the flag keeps repeated appearances
        /// from planning the notification twice.
        /// </summary>
        public void SaveNewStatusUpdateCalendarLocalNotification()
        {
            if (_notifySaveNewStatusUpdateCalendarLocalNotification)
            {
                _newStatusUpdateCalendarLocalNotification.PlanNewStatusUpdateCalendarNotification();
                _notifySaveNewStatusUpdateCalendarLocalNotification = false;
            }
        }

        protected override void UpdateScreen()
        {
            base.UpdateScreen();

            RaisePropertyChanged(() => IsFooterVisible);
            RaisePropertyChanged(() => HasNoPeriodInPhoneCalendar);
            RaisePropertyChanged(() => ShowTips);
        }

        /// <summary>
        /// A null period list also shows the footer.
        /// </summary>
        public bool IsFooterVisible => AllPeriod == null || !(AllPeriod.Count > NB_PERIOD_TO_MAKE_FOOTER_VISIBLE);

        /// <summary>
        /// Created on first access and cached through the null-coalescing assignment. Tips are
        /// hidden only after the navigation await completes.
        /// </summary>
        public ExclusiveCommand GoToMyCalendarCommand => _goToMyCalendarCommand = _goToMyCalendarCommand ?? new ExclusiveCommand(
                async () =>
                {
                    _tracker.AddToCalendarClicked(this);
                    await NavigationService.NavigateTo("StatusUpdateManageMyCalendarPage");
                    ShowTips = false;
                });
        public string StatusUpdateCalendarAddToCalendar => AppResources.StatusUpdateCalendarAddToCalendar;

        public override Task GoBack()
        {
            // The event is recorded before the base class handles the back navigation.
            _tracker.GoBackClicked(this);
            return base.GoBack();
        }

        public void SetTipsClosed()
        {
            // Tips are hidden before tracking, so the tracker receives the view model with
            // ShowTips already false.
            ShowTips = false;
            _tracker.TipsClosed(this);
        }

        public bool ShowTips
        {
            get => _showTips;
            set
            {
                // The equality check keeps a change notification from being raised when the value
                // is unchanged.
                if (_showTips != value)
                {
                    _showTips = value;
                    RaisePropertyChanged(() => ShowTips);
                }
            }
        }
    }
}
