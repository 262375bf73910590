/*
 * Drives the page where the user adds status-update periods to the device calendar, either all at
 * once or one period at a time. Both toggles are wrapped in the device permission service with the
 * Calendar permission. The all-periods toggle writes AllCalendarChecked, whose setter runs
 * SetAllCalendarCommand. That command raises AllCalendarCheckedPending, updates each period in
 * turn, then shows a toast on success or a popup offering the app settings on failure. While the
 * flag is set, UpdateScreen skips the base refresh.
 */
using System.Threading.Tasks;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Calendar.List;
using prinevio.Sources.Pages.StatusUpdate.Calendar.Model;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.StatusUpdate.Calendar;
using Plugin.Permissions.Abstractions;
using SeldeTo.Core.ActionsManager;
using NormeZo.Application.LifeCycle;
using NormeZo.CrossDevice.Settings;
using NormeZo.DI;
using NormeZo.Dialogs;
using NormeZo.Dialogs.Loading;
using NormeZo.Dialogs.Toast;
using NormeZo.LoggerFacade;
using NormeZo.Permissions;
using NormeZo.Utils.Commands;

namespace prinevio.Sources.Pages.StatusUpdate.Calendar.ManageMyCalendar
{
    public class StatusUpdateManageMyCalendarViewModel : StatusUpdateCalendarViewModelBase
    {
        private static readonly ILogger Logger = Log.ForContext<StatusUpdateManageMyCalendarViewModel>();
        private readonly StatusUpdateManageMyCalendarPageTracker _tracker;
        private readonly IDialogManager _dialogManager;
        private readonly IToastService _toastService;
        private readonly IFluentPermissionsService _devicePermissionService;
        private readonly IDeviceSettingsService _applicationSystemSettingsService;
        private readonly ILoadingIndicatorManager _loadingIndicatorManager;
        private ExclusiveCommand _addOrDeleteAllCalendarCommand;
        private ExclusiveCommand<bool> _setAllCalendarCommand;
        private ExclusiveCommand<StatusUpdateManagedPeriod> _setCalendarItemCommand;
        /// <summary>
        /// Backing field for AllCalendarCheckedPending; it is true only while SetAllCalendarCommand
        /// is looping over the periods.
        /// </summary>
        private bool _updateAllCalendarInProgress;

        public StatusUpdateManageMyCalendarViewModel(ISessionManager session,
            ILoginNavigationService navigationService,
            StatusUpdateManageMyCalendarPageTracker tracker,
            IStatusUpdatePeriod statusUpdatePeriod,
            IStatusUpdateCalendarService calendarService,
            IBareApplicationLifeCycle applicationLifeCycle,
            IModalActionsManager modalActionsManager,
            IDialogManager dialogManager,
            IToastService toastService,
            IFluentPermissionsService devicePermissionService,
            IDeviceSettingsService applicationSystemSettingsService,
            ILoadingIndicatorManager loadingIndicatorManager)
            : base(session, navigationService, statusUpdatePeriod, calendarService, applicationLifeCycle, modalActionsManager)
        {
            _tracker = tracker;
            _dialogManager = dialogManager;
            _applicationSystemSettingsService = applicationSystemSettingsService;
            _devicePermissionService = devicePermissionService;
            _loadingIndicatorManager = loadingIndicatorManager;
            _toastService = toastService;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            _tracker.PageLaunched(this);
        }

        public override Task GoBack()
        {
            _tracker.GoBackClicked(this);
            // Runs before base.GoBack, so every back navigation through this method first asks the
            // list view model, resolved from the DI container, to handle its local notification.
            DependencyResolver.Current.Resolve<StatusUpdateCalendarListViewModel>().NotifySaveNewStatusUpdateCalendarLocalNotification();
            return base.GoBack();
        }

        protected override void UpdateScreen()
        {
            // Pour ne pas réinitialiser le switch d'état
            if (!AllCalendarCheckedPending)
            {
                base.UpdateScreen();
                RaisePropertyChanged(() => AllCalendarChecked);
            }
        }

        public ExclusiveCommand AddOrDeleteAllCalendarCommand
        {
            get
            {
                return _addOrDeleteAllCalendarCommand ?? (_addOrDeleteAllCalendarCommand = new ExclusiveCommand(async () =>
                {
                    await _devicePermissionService.Do(() =>
                    {
                        // The assigned value is the negation of the current derived value, so the
                        // setter's inequality guard normally passes and SetAllCalendarCommand runs
                        // with the new state.
                        AllCalendarChecked = !AllCalendarChecked;
                    })
                    .With(Permission.Calendar)
                    .Execute();
                }));
            }
        }

        public ExclusiveCommand<bool> SetAllCalendarCommand
        {
            get
            {
                return _setAllCalendarCommand ?? (_setAllCalendarCommand = new ExclusiveCommand<bool>(async isChecked =>
                {
                    Logger.Verbose("SetAllCalendarCommand : isChecked={0}", isChecked);

                    // The flag is set before the count check, so a null or empty list still goes
                    // through the set/reset cycle and the final property notifications.
                    AllCalendarCheckedPending = true;
                    if (AllPeriod != null && AllPeriod.Count > 0)
                    {
                        _loadingIndicatorManager.RequestShowLoading(AppResources.Loading);
                        _tracker.AddAllCalendarButtonClicked(this, isChecked);
                        // Because Count > 0 guarantees at least one iteration, success ends as the
                        // result of the last period attempted.
                        bool success = false;
                        foreach (StatusUpdateManagedPeriod period in AllPeriod)
                        {
                            success = await period.UpdateCalendar(isChecked);
                            // For example, with three periods where the second fails, the first
                            // stays updated, the third is never attempted, and the popup is shown
                            // instead of the toast.
                            if (!success) // Arrêt de la boucle s'il y a eu un problème
                                break;
                        }

                        // The loading indicator is hidden before either the toast or the popup
                        // appears, on both outcomes.
                        _loadingIndicatorManager.RequestHideLoading();

                        if (success)
                        {
                            _toastService.Show(AppResources.CalendarEventStatusUpdateToastMessage);
                        }
                        else
                        {
                            await ShowNotAllowedPopup();
                        }
                    }
                    // The flag drops before the notifications, so UpdateScreen-driven refreshes
                    // work again and bindings re-read the final per-period and overall states.
                    AllCalendarCheckedPending = false;
                    RaisePropertyChanged(() => AllPeriod);
                    RaisePropertyChanged(() => AllCalendarChecked);
                }, "setAllCalendarCommand"));
            }
        }

        public ExclusiveCommand<StatusUpdateManagedPeriod> SetCalendarItemCommand
        {
            get
            {
                return _setCalendarItemCommand ?? (_setCalendarItemCommand = new ExclusiveCommand<StatusUpdateManagedPeriod>(async (period) =>
                {
                    await _devicePermissionService.Do(async () =>
                    {
                        Logger.Verbose("SetCalendarItemCommand : update period {0}", period?.Period?.ToString());
                        _loadingIndicatorManager.RequestShowLoading(AppResources.Loading);
                        // The target state is the inverse of the period's current Checked value.
                        // The tracker receives it before UpdateCalendar is awaited.
                        bool isChecked = !period.Checked;
                        _tracker.AddOneMonthButtonClicked(this, isChecked);
                        bool success = await period.UpdateCalendar(isChecked);
                        _loadingIndicatorManager.RequestHideLoading();
                        if (success)
                        {
                            _toastService.Show(AppResources.CalendarEventStatusUpdateToastMessage);
                        }
                        else
                        {
                            await ShowNotAllowedPopup();
                        }
                    })
                    .With(Permission.Calendar)
                    .Execute();
                }));
            }
        }

        /// <summary>
        /// Used after any failed period update. When ShowMessageAsync returns true, the
        /// application's system settings page is opened; otherwise nothing else happens.
        /// </summary>
        private async Task ShowNotAllowedPopup()
        {
            if (await _dialogManager.ShowMessageAsync(AppResources.PopupPermissionNotAllowedMessage,
                AppResources.PopupPermissionNotAllowedTitle,
                AppResources.PopupPermissionExplainPopupButton,
                AppResources.PopupDontGotoSystemParametersButton))
            {
                _applicationSystemSettingsService.OpenApplicationSettings();
            }
        }

        public bool AllCalendarCheckedPending
        {
            get { return _updateAllCalendarInProgress; }
            // The equality guard means PropertyChanged is raised only on a real transition, once
            // on entering the bulk update and once on leaving it.
            internal set
            {
                if (_updateAllCalendarInProgress == value) return;
                _updateAllCalendarInProgress = value;
                RaisePropertyChanged();
            }
        }

        public bool AllCalendarChecked
        {
            get
            {
                // All calendar checked only if every period are checked
                if (AllPeriod != null && AllPeriod.Count > 0)
                {
                    foreach (var item in AllPeriod)
                    {
                        if (!item.Checked)
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            set
            {
                // The comparison is against the derived value. With an empty list the getter
                // returns true, so setting false runs the command, which only raises
                // notifications, and the value reads true again.
                if (AllCalendarChecked != value)
                {
                    SetAllCalendarCommand.Execute(value);
                }
            }
        }

        public void SetTipsClosed()
        {
            // Closing the tips only reports to analytics; no state on this view model changes.
            _tracker.TipsClosed(this);
        }

    }
}
