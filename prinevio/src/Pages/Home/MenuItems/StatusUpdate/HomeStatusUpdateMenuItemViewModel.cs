/*
 * Drives the status update tile on the home page: it works out the current status update state,
 * decides what a tap does, and produces the texts the view delegates show. The state comes from
 * the logged-in user's status info when present, otherwise from the first available period,
 * otherwise it defaults to OPEN. Change notifications from the period model, the status info
 * model, the configuration and the user all funnel into SetNeedRefresh. A 60-second timer and
 * _previousState catch state changes that arrive without an event. Event subscriptions made in the
 * constructor are undone in Cleanup.
 */
using System;
using System.Windows.Input;
using SeldeTo.Connect.Services;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Model.EnrichedActualization.StatusInfo;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Model.StatusUpdate.Data;
using prinevio.Sources.Model.User;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.Pages.Features;
using prinevio.Sources.Services.StatusUpdate.Commons;
using NormeZo.CrossDevice;
using NormeZo.Dialogs;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Time.NodaTime;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusUpdate
{
    /// <summary>
    /// Primary command logic, loading and service flags, and the countdown text for the status
    /// update tile; the basic and tablet view delegates read it.
    /// </summary>
    public class HomeStatusUpdateMenuItemViewModel : HomeMenuItemViewModelBase, IHomeStatusUpdateMenuItemViewModel
    {
        private readonly IStatusUpdatePeriod _statusUpdatePeriodModel;
        private readonly IEnrichedActualizationStatusInfoUpdateModel _dacStatusInfoUpdateModel;
        private readonly IHomeStatusUpdateMenuItemPageTracker _tracker;
        private readonly IAppConfiguration _appConfiguration;
        private readonly IStatusUpdateFlowManager _flowManager;
        /// <summary>
        /// Built lazily by Command the first time the tile is enabled, then reused for every later
        /// read.
        /// </summary>
        private ExclusiveCommand _firstCommand;
        private ExclusiveCommand _goToCalendarPageCommand;
        /// <summary>
        /// Last state seen by the change checks; the timer and the user handler compare against it
        /// so a refresh is requested only once per actual change.
        /// </summary>
        private StatusUpdateState _previousState;

        /// <summary>
        /// Midnight of the day FirstPeriodAvailable was last computed;
        /// CheckLastSavedDateForRefreshTimeBeforeStateChange uses it to recompute the period once a
        /// new day starts.
        /// </summary>
        private DateTime LastSavedDateForRefreshTimeBeforeStateChange { get; set; }

        /// <summary>
        /// Earliest period the period model reports from today's midnight; when it is null and no
        /// user status info is available, StatusUpdateState falls back to OPEN.
        /// </summary>
        public virtual StatusUpdatePeriodData FirstPeriodAvailable { get; set; }

        public HomeStatusUpdateMenuItemViewModel(IStatusUpdatePeriod statusUpdatePeriodModel, IEnrichedActualizationStatusInfoUpdateModel dacStatusInfoUpdateModel, IDialogManager dialogManager, IAppConfiguration appConfiguration, IHomeStatusUpdateMenuItemPageTracker tracker, ISessionManager session, ILoginNavigationService navigationService, IStatusUpdateFlowManager flowManager, IHomePageTracker baseTracker) : base(session, navigationService, dialogManager, baseTracker)
        {
            _statusUpdatePeriodModel = statusUpdatePeriodModel;
            _dacStatusInfoUpdateModel = dacStatusInfoUpdateModel;
            _tracker = tracker;
            _appConfiguration = appConfiguration;
            _flowManager = flowManager;
            // These three subscriptions must stay mirrored by the unsubscriptions in Cleanup.
            _statusUpdatePeriodModel.PropertyChanged += HandleOnStatusUpdatePeriodModealPropertyChanged;
            _dacStatusInfoUpdateModel.PropertyChanged += HandleOnDacStatusInfoModelPropertyChanged;
            _appConfiguration.ConfigurationChanged += HandleOnConfigurationChanged;
            // Computed before the baseline below because StatusUpdateState reads it when no user
            // status info is available.
            FirstPeriodAvailable = _statusUpdatePeriodModel.GetFirstPeriodAvailable(Now);
            _previousState = StatusUpdateState;
            LastSavedDateForRefreshTimeBeforeStateChange = Now;
            // Every 60 seconds this requests a full refresh if the derived state differs from the
            // baseline. Otherwise it only re-raises InformationsText. Returning true follows the
            // Xamarin timer convention of keeping the timer running.
            DeviceProxy.StartTimer(TimeSpan.FromSeconds(60), () =>
                                   {
                                       if (_previousState != StatusUpdateState)
                                       {
                                           SetNeedRefresh();
                                           _previousState = StatusUpdateState;
                                       }
                                       else
                                       {
                                           RaisePropertyChanged(() => InformationsText);
                                       }
                                       return true;
                                   }
                                  );
        }

            public override void Cleanup()
        {
            // Removes exactly the handlers added in the constructor; a handler added there without
            // a matching removal here would keep receiving model events after cleanup.
            base.Cleanup();
            _statusUpdatePeriodModel.PropertyChanged -= HandleOnStatusUpdatePeriodModealPropertyChanged;
            _dacStatusInfoUpdateModel.PropertyChanged -= HandleOnDacStatusInfoModelPropertyChanged;
            _appConfiguration.ConfigurationChanged -= HandleOnConfigurationChanged;
        }

        protected override void UpdateScreenAfterLoginChanged()
        {
            base.UpdateScreenAfterLoginChanged();
            // Records the state as it stands after the login change, so the timer and
            // OnUserPropertyChanged do not treat it as a new change.
            _previousState = StatusUpdateState;
        }

        public virtual IPeUser User
        {
            get { return Session?.CurrentUser; }
        }

        /// <summary>
        /// Today's local date at midnight, not the current time; adding a zero span leaves it
        /// unchanged. Period lookups and the daily recompute check therefore only move when the
        /// calendar day changes.
        /// </summary>
        private DateTime Now => DateTime.Now.Date.Add(new TimeSpan(0, 0, 0));

        public void HandleOnConfigurationChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var updatedPropertyName = e.PropertyName;
            // Only the two status update opening flags matter here; other configuration changes
            // are ignored.
            if (updatedPropertyName == nameof(IAppConfiguration.IsStatusUpdateCalendarOpen) || updatedPropertyName == nameof(IAppConfiguration.IsStatusUpdateOpen))
            {
                if (IsLimitedContext)
                {
                    // In limited context StatusUpdateState cannot come from a user, so clearing
                    // the period makes it fall back to OPEN. The baseline is then reset to OPEN to
                    // match.
                    FirstPeriodAvailable = null;
                    _previousState = StatusUpdateState;
                }

                SetNeedRefresh();
            }
        }

        private void HandleOnStatusUpdatePeriodModealPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A pending flag or status change only needs a redraw, while a new period list changes
            // which period comes first.
            if (e.PropertyName == nameof(IStatusUpdatePeriod.IsUpdatePending) || e.PropertyName == nameof(IStatusUpdatePeriod.Status))
            {
                SetNeedRefresh();
            }
            else if (e.PropertyName.Equals(nameof(IStatusUpdatePeriod.AllPeriod)))
            {
                // Recomputed from today's midnight, then the baseline is reset because
                // StatusUpdateState may now come from the new period.
                FirstPeriodAvailable = _statusUpdatePeriodModel.GetFirstPeriodAvailable(Now);
                _previousState = StatusUpdateState;
                SetNeedRefresh();
            }
            else if (e.PropertyName.Equals(nameof(IStatusUpdatePeriod.HasNewDateInCalendar)))
            {
                // Forwards the model's flag under this view model's own property name so bindings
                // on HasNewDateInCalendar update.
                RaisePropertyChanged(() => HasNewDateInCalendar);
            }
        }

        private void HandleOnDacStatusInfoModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // A Status change is ignored while an update is still pending; the later change of
            // IsUpdatePending triggers the refresh instead, so a mid-update status does not cause
            // an extra refresh.
            if (e.PropertyName == nameof(IEnrichedActualizationStatusInfoUpdateModel.IsUpdatePending) ||
                (e.PropertyName == nameof(IEnrichedActualizationStatusInfoUpdateModel.Status) && !_dacStatusInfoUpdateModel.IsUpdatePending))
            {
                SetNeedRefresh();
            }
        }

        protected override void OnUserPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
            base.OnUserPropertyChanged(sender, args);
            // StatusInfo changes refresh the tile only when they actually move the derived state
            // away from the baseline.
            if (args.PropertyName.Equals(nameof(IPeUser.StatusInfo)) && _previousState != StatusUpdateState)
            {
                SetNeedRefresh();
                _previousState = StatusUpdateState;
            }
        }

        public StatusUpdateState StatusUpdateState
        {
            get
            {
                // A logged-in user's status info wins over the period data. For example, a
                // logged-out user with no first period available gets OPEN.
                if (IsLoggedIn && User != null && User.StatusInfo != null)
                {
                    return User.StatusInfo.StatusUpdateState;
                }

                return FirstPeriodAvailable != null ? FirstPeriodAvailable.State : StatusUpdateState.OPEN;
            }
        }

        /// <summary>
        /// True only for a logged-out user while the period model reports itself unavailable or
        /// disabled.
        /// </summary>
        public bool IsLimitedContext => (_statusUpdatePeriodModel.IsUnavailable() || _statusUpdatePeriodModel.IsDisabled()) && !IsLoggedIn;

        /// <summary>
        /// Null when the current state does not enable the tile, so the tile has no primary
        /// command. Branches are tried in order and nothing runs while a session is being restored.
        /// CLOSE is checked before the configuration flag, so a closed period always leads to the
        /// calendar. A logged-in user who cannot consult the status update, in a state other than
        /// IMPOSSIBLE, matches no branch and the tap does nothing. Only the calendar, login and
        /// flow branches are tracked as item clicks.
        /// </summary>
        public override ICommand Command => IsEnabledStatusUpdateCommand ? _firstCommand ?? (_firstCommand = new ExclusiveCommand(async () =>
                                                                                                                                      {
                                                                                                                                          if (!Session.IsRestoringSession())
                                                                                                                                          {
                                                                                                                                              if (StatusUpdateState == StatusUpdateState.CLOSE)
                                                                                                                                              {
                                                                                                                                                  BaseTracker.StatusUpdateItemClicked(ParentViewModel);
                                                                                                                                                  await GoToCalendar();
                                                                                                                                              }
                                                                                                                                              else if (!_appConfiguration.IsStatusUpdateOpen)
                                                                                                                                              {
                                                                                                                                                  await ShowStatusUpdateDisabledPopup();
                                                                                                                                              }
                                                                                                                                              else if (IsPossibleLoginForStatusUpdate())
                                                                                                                                              {
                                                                                                                                                  BaseTracker.StatusUpdateItemClicked(ParentViewModel);
                                                                                                                                                  await GoToLogin();
                                                                                                                                              }
                                                                                                                                              else if (IsPossibleStatusUpdate)
                                                                                                                                              {
                                                                                                                                                  BaseTracker.StatusUpdateItemClicked(ParentViewModel);
                                                                                                                                                  await StartStatusUpdateFlow();
                                                                                                                                              }
                                                                                                                                              else if (StatusUpdateState == StatusUpdateState.IMPOSSIBLE)
                                                                                                                                              {
                                                                                                                                                  await ShowStatusUpdateForbiddenPopup();
                                                                                                                                              }
                                                                                                                                          }
                                                                                                                                      })) : null;

        /// <summary>
        /// Records the tile click even when the item is not handled for the current user.
        /// </summary>
        public override void SendNotManagedItemForUserClicked()
        {
            BaseTracker.StatusUpdateItemClicked(ParentViewModel);
        }

        /// <summary>
        /// Every listed state enables the tile except CLOSE, which also needs either limited
        /// context or a period model that is available and not disabled. UNKNOW and any other state
        /// leave it disabled.
        /// </summary>
        private bool IsEnabledStatusUpdateCommand => StatusUpdateState == StatusUpdateState.OPEN || StatusUpdateState == StatusUpdateState.UPDATE || StatusUpdateState == StatusUpdateState.DONE || StatusUpdateState == StatusUpdateState.PROCESS || StatusUpdateState == StatusUpdateState.IMPOSSIBLE
                                                      || StatusUpdateState == StatusUpdateState.DAC_DRAFT || (StatusUpdateState == StatusUpdateState.CLOSE && (IsLimitedContext || (_statusUpdatePeriodModel.IsAvailable() && !_statusUpdatePeriodModel.IsDisabled())));

        /// <summary>
        /// A user who is logged in and not blocked by CannotConsultStatusUpdate.
        /// </summary>
        private bool IsPossibleStatusUpdate => IsLoggedIn && !User.CannotConsultStatusUpdate();
        
        private bool IsPossibleLoginForStatusUpdate()
        {
            // Login is offered to logged-out users when the state is OPEN or the period service is
            // limited.
            return (StatusUpdateState == StatusUpdateState.OPEN || IsLimitedContext) && !IsLoggedIn;
        }


        private async System.Threading.Tasks.Task<bool> StartStatusUpdateFlow()
        {
            // The returned flag reports whether the flow started; GoToLogin uses it to decide
            // whether to go back.
            return await _flowManager.StartStatusUpdateFlow();
        }

        private async System.Threading.Tasks.Task GoToLogin()
        {
            // After a successful login, a closed configuration shows the disabled popup and then
            // goes back. An eligible user is sent back to root and the flow is started, with one
            // more step back if the flow does not start. A failed login, or a user who still
            // cannot consult, just goes back.
            await NavigationService.Login(new RedirectAfterLogin(async connectionResult =>
                                                                 {
                                                                     if (connectionResult == ConnectionResult.SUCCEED)
                                                                     {
                                                                         if (!_appConfiguration.IsStatusUpdateOpen)
                                                                         {
                                                                             await ShowStatusUpdateDisabledPopup();
                                                                         }
                                                                         else if (IsPossibleStatusUpdate)
                                                                         {
                                                                             await NavigationService.GoBackToRoot(true);
                                                                             if (!await StartStatusUpdateFlow())
                                                                             {
                                                                                 await NavigationService.GoBack(true);
                                                                             }
                                                                             return;
                                                                         }
                                                                     }

                                                                     await NavigationService.GoBack(true);
                                                                 }));
        }

        private async System.Threading.Tasks.Task GoToCalendar()
        {
            await NavigationService.NavigateTo("StatusUpdateCalendarListPage");
        }

        private async System.Threading.Tasks.Task ShowStatusUpdateDisabledPopup()
        {
            _tracker.StatusUpdateDisabledPopupShowed(this);

            // The two-button dialog resolves true for the website button, which is tracked and
            // asks the device to open a fixed web address; cancelling only records the popup
            // display.
            if (await DialogManager.ShowMessageAsync(AppResources.PopupStatusUpdateNotAvailableContent, AppResources.PopupStatusUpdateNotAvailableTitle, AppResources.PopupStatusUpdateNotAvailableGoToWebsite, AppResources.PopupStatusUpdateNotAvailableCancel))
            {
                _tracker.WebSiteButtonClicked(this);
                CrossDeviceService.Device.OpenUrl(@"https://status-update.example");
            }
        }

        private async System.Threading.Tasks.Task ShowStatusUpdateForbiddenPopup()
        {
           // A single-button information dialog; nothing follows its dismissal.
           await DialogManager.ShowMessageAsync( AppResources.HomePopupStatusUpdateForbiddenMessage, AppResources.HomePopupStatusUpdateForbiddenTitle, AppResources.HomePopupStatusUpdateForbiddenButton);
        }

        /// <summary>
        /// Unlike Command, this is always present and goes to the calendar whatever the state,
        /// except while a session is being restored.
        /// </summary>
        public override ICommand SecondaryActionCommand => _goToCalendarPageCommand ?? (_goToCalendarPageCommand = new ExclusiveCommand(async () =>
                                                                                                                                         {
                                                                                                                                             if (!Session.IsRestoringSession())
                                                                                                                                             {
                                                                                                                                                 BaseTracker.CalendarItemClicked(ParentViewModel);
                                                                                                                                                 await GoToCalendar();
                                                                                                                                             }
                                                                                                                                         }));

        /// <summary>
        /// The period side counts as loading while an update is pending, before the model is
        /// initialized, or while the user refresh is pending; the status info side below follows
        /// the same rule.
        /// </summary>
        private bool IsStatusUpdatePeriodLoading => _statusUpdatePeriodModel.IsUpdatePending || !_statusUpdatePeriodModel.IsInitialized() || IsUserPendingRefresh;
        private bool IsStatusUpdateStatusInfoLoading => _dacStatusInfoUpdateModel.IsUpdatePending || !_dacStatusInfoUpdateModel.IsInitialized() || IsUserPendingRefresh;

        public override bool IsLoading => IsStatusUpdatePeriodLoading || IsStatusUpdateStatusInfoLoading;

        public override bool IsServiceOpen => !_dacStatusInfoUpdateModel.IsUnavailable();

        public override bool IsServiceAvailable => true;

        public override bool IsSecondaryServiceOpen => _statusUpdatePeriodModel.IsAvailable();

        public override bool IsSecondaryServiceAvailable => !_statusUpdatePeriodModel.IsUnavailable();

        public override bool IsSecondaryServiceLoading => IsStatusUpdatePeriodLoading;

        /// <summary>
        /// Both dates are midnight values, so the first period is recomputed at most once per
        /// calendar day, when a countdown is first asked for after midnight.
        /// </summary>
        public void CheckLastSavedDateForRefreshTimeBeforeStateChange()
        {
            if (LastSavedDateForRefreshTimeBeforeStateChange.IsBefore(Now))
            {
                FirstPeriodAvailable = _statusUpdatePeriodModel.GetFirstPeriodAvailable(Now);
                LastSavedDateForRefreshTimeBeforeStateChange = Now;
            }
        }

        public bool HasNewDateInCalendar => _statusUpdatePeriodModel.HasNewDateInCalendar;

        public string InformationsText
        {
            get
            {
                // No information line in limited context or for IMPOSSIBLE and UNKNOW; null here
                // and the empty string below are both treated as blank by the view delegate.
                if(IsLimitedContext  || StatusUpdateState == StatusUpdateState.IMPOSSIBLE || StatusUpdateState == StatusUpdateState.UNKNOW)
                {
                    return null;
                }

                var informationsText = string.Empty;

                if (StatusUpdateState == StatusUpdateState.CLOSE || StatusUpdateState == StatusUpdateState.OPEN || StatusUpdateState == StatusUpdateState.UPDATE || StatusUpdateState == StatusUpdateState.PROCESS || StatusUpdateState == StatusUpdateState.DONE || StatusUpdateState == StatusUpdateState.DAC_DRAFT)
                {
                    if (FirstPeriodAvailable != null)
                    {
                        // Formats the first period's start date into the period label and
                        // upper-cases its first letter. The result stays empty when no period is
                        // available.
                        informationsText = string.Format(AppResources.HomeStatusUpdatePeriodLabel, FirstPeriodAvailable.StartDate).CapitalizeFirst();
                    }
                }

                return informationsText;
            }
        }

        public string TimeBeforeStateChange(bool shortLabel = true)
        {
            // Runs first so a countdown shown after midnight is based on the current day's first
            // period.
            CheckLastSavedDateForRefreshTimeBeforeStateChange();

            // OPEN and DAC_DRAFT count down to the period end, CLOSE counts down to its start, and
            // every other state has no countdown.
            if (StatusUpdateState == StatusUpdateState.OPEN || StatusUpdateState == StatusUpdateState.DAC_DRAFT)
            {
                return LoadTimeBeforeStateChangeWhenOpen(shortLabel);
            }

            if (StatusUpdateState == StatusUpdateState.CLOSE)
            {
                return LoadTimeBeforeStateChangeWhenClose(shortLabel);
            }

            return null;
        }

        private string LoadTimeBeforeStateChangeWhenClose(bool shortLabel)
        {
            // Uses the real clock time, not the midnight Now. With no period the span is zero and
            // the method returns null; a start already past gives negative parts and also returns
            // null.
            var timeRemainingBeforeStates = FirstPeriodAvailable?.StartDate - CurrentClock.Now ?? new TimeSpan();

            // Uses the span's components, not its totals, and adds one to the largest non-zero
            // one. For example, 2 days 5 hours shows 3 days, 3 hours 20 minutes shows 4 hours, and
            // 45 minutes shows 46.
            if (timeRemainingBeforeStates.Days > 0)
            {
                return string.Format(AppResources.HomeStatusUpdateTimeBeforeStatusUpdateOpennigLabel,
                                     FormatimeBeforeStateChange(shortLabel, AppResources.DaysShortLabel,
                                                                AppResources.DaysLongLabel, timeRemainingBeforeStates.Days + 1));
            }

            if (timeRemainingBeforeStates.Hours > 0)
            {
                return string.Format(AppResources.HomeStatusUpdateTimeBeforeStatusUpdateOpennigLabel,
                                     FormatimeBeforeStateChange(shortLabel, AppResources.HoursShortLabel,
                                                                AppResources.HoursLongLabel, timeRemainingBeforeStates.Hours + 1));
            }

            if (timeRemainingBeforeStates.Minutes > 0)
            {
                return string.Format(AppResources.HomeStatusUpdateTimeBeforeStatusUpdateOpennigLabel,
                                     FormatimeBeforeStateChange(shortLabel, AppResources.MinutesShortLabel,
                                                                AppResources.MinutesLongLabel, timeRemainingBeforeStates.Minutes + 1));
            }

            // Under a minute the label carries no number; string.Format with no arguments only
            // returns the resource text.
            if (timeRemainingBeforeStates.Seconds > 0)
            {
                return string.Format(AppResources.HomeStatusUpdateTimeBeforeStatusUpdateOpennigWithSecondsLabel);
            }

            return null;
        }

        private string LoadTimeBeforeStateChangeWhenOpen(bool shortLabel)
        {
            // Same rounding rules as the closing branch, but measured to the period end. A null
            // period or an end already past yields null.
            var timeRemainingBeforeStates = FirstPeriodAvailable?.EndDate - CurrentClock.Now ?? new TimeSpan();

            if (timeRemainingBeforeStates.Days > 0)
            {
                return string.Format(AppResources.HomeStatusUpdateTimeBeforeStatusUpdateClosingLabel,
                                     FormatimeBeforeStateChange(shortLabel, AppResources.DaysShortLabel,
                                                                AppResources.DaysLongLabel, timeRemainingBeforeStates.Days + 1));
            }

            if (timeRemainingBeforeStates.Hours > 0)
            {
                return string.Format(AppResources.HomeStatusUpdateTimeBeforeStatusUpdateClosingLabel,
                                     FormatimeBeforeStateChange(shortLabel, AppResources.HoursShortLabel,
                                                                AppResources.HoursLongLabel, timeRemainingBeforeStates.Hours + 1));
            }

            if (timeRemainingBeforeStates.Minutes > 0)
            {
                return string.Format(AppResources.HomeStatusUpdateTimeBeforeStatusUpdateClosingLabel,
                                     FormatimeBeforeStateChange(shortLabel, AppResources.MinutesShortLabel,
                                                                AppResources.MinutesLongLabel, timeRemainingBeforeStates.Minutes + 1));
            }

            if (timeRemainingBeforeStates.Seconds > 0)
            {
                return string.Format(AppResources.HomeStatusUpdateTimeBeforeStatusUpdateClosingWithSecondsLabel);
            }

            return null;
        }

        private string FormatimeBeforeStateChange(bool shortLabel, string shortFormat, string longFormat, int parameter)
        {
            // Chooses the short or long unit format and fills in the count. For example, 3 with
            // the days short format gives the short day label for 3.
            return ParameterizedStringFormater.Format(shortLabel ? shortFormat : longFormat, parameter);
        }

        /// <summary>
        /// Features tied to the primary tap and to the calendar secondary action.
        /// </summary>
        public override IFeature PrimaryFeature => Features.STATUS_UPDATE;

        public override IFeature SecondaryFeature => Features.STATUS_UPDATE_CALENDAR;
    }
}
