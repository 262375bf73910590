/*
 * Turns the compensation model, the payments-and-debts model and the app configuration into
 * display properties and commands for a compensation summary. The constructor subscribes to change
 * events on all three sources, and Cleanup removes those subscriptions. Each event raises change
 * notifications for one group of properties, and UpdateScreen refreshes every group. The
 * properties are recomputed on each read rather than stored, and most reads of compensation data
 * go through TryGetValue, so missing data shows as empty text, false or a default date. The three
 * commands are created lazily; each either shows a dialog when its service is closed or records
 * the click and navigates.
 */
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Model.Compensation;
using System;
using prinevio.Sources.Model;
using prinevio.Sources.Model.Extensions;
using NormeZo.Utils.Formaters;
using NormeZo.Utils.Commands;
using prinevio.Sources.Res;
using Plugin.Settings.Abstractions;
using NormeZo.Dialogs;
using NormeZo.DI;
using prinevio.Sources.Model.PaymentsAndDebts;
using System.ComponentModel;
using NormeZo.Forms.Extras.DeviceProxies;
using prinevio.Sources.Model.Configuration;

namespace prinevio.Sources.Pages.Compensation.Detail.CompensationSummary
{
    public class CompensationSummaryViewModel : PeViewModelBase
    {
        private readonly ICompensation _compensation;
        private readonly IPaymentsAndDebtsModel _paymentsAndDebts;
        private readonly IDialogManager _dialogService;
        private readonly CompensationDetailPageTracker _tracker;
        private readonly IAppConfiguration _appConfiguration;
        private ExclusiveCommand _goToPaymentsCommand;
        private ExclusiveCommand _goToWorkSimulatorCommand;
        private ExclusiveCommand _reliquatHelpCommand;
        /// <summary>
        /// Filled on the first read of ParentVm and reused afterwards.
        /// </summary>
        private CompensationDetailViewModel _parentVm;

        public CompensationSummaryViewModel(ISessionManager session,
            ILoginNavigationService navigationService,
            ICompensation compensation,
            IPaymentsAndDebtsModel paymentsAndDebts,
            IDialogManager dialogService,
            CompensationDetailPageTracker tracker,
            IAppConfiguration appConfiguration) : base(session, navigationService)
        {
            _dialogService = dialogService;
            _compensation = compensation;
            _paymentsAndDebts = paymentsAndDebts;
            _tracker = tracker;
            _appConfiguration = appConfiguration;
            // These handlers are detached in Cleanup; without that the models would keep raising
            // notifications into this instance and keep it referenced.
            _compensation.PropertyChanged += CompensationPropertyChanged;
            _paymentsAndDebts.PropertyChanged += PaymentsAndDebtsPropertyChanged;
            _appConfiguration.ConfigurationChanged += HandleConfigurationChanged;
        }

        public override void Cleanup()
        {
            base.Cleanup();
            _compensation.PropertyChanged -= CompensationPropertyChanged;
            _paymentsAndDebts.PropertyChanged -= PaymentsAndDebtsPropertyChanged;
            _appConfiguration.ConfigurationChanged -= HandleConfigurationChanged;
        }

        /// <summary>
        /// Resolved from the global resolver only when first needed, then cached; it is passed to
        /// the tracker calls in the commands.
        /// </summary>
        public CompensationDetailViewModel ParentVm => _parentVm ?? (_parentVm = DependencyResolver.Current.Resolve<CompensationDetailViewModel>());

        /// <summary>
        /// HasBackToWorkSimulatorEnabled is raised twice here, once by the compensation group and
        /// once by the simulator group.
        /// </summary>
        public void UpdateScreen()
        {
            UpdateScreenCompensation();
            UpdateScreenPaymentsAndDebts();
            UpdateScreenBackToWorkSimulator();
        }

        /// <summary>
        /// Of the configuration changes, only the simulator opening flag affects this screen.
        /// </summary>
        private void HandleConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(_appConfiguration.IsBackToWorkSimulatorOpen))
            {
                UpdateScreenBackToWorkSimulator();
            }
        }

        /// <summary>
        /// Catches every exception from f, including the NullReferenceException thrown when
        /// compensation data is null, and returns the given fallback instead.
        /// </summary>
        private static T TryGetValue<T>(Func<T> f, T defaultValue)
        {
            try
            {
                return f();
            }
            catch
            {
                return defaultValue;
            }
        }

        #region AnneeCivile

        public void UpdateScreenPaymentsAndDebts()
        {
            RaisePropertyChanged(() => HasPaymentsHistoric);
            RaisePropertyChanged(() => IsDebtsLoading);
            RaisePropertyChanged(() => IsCompensationPaymentsAndDebtsServiceOpen);
        }

        private void PaymentsAndDebtsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to "Data" or "Status" refreshes the whole payments group, while
            // "IsUpdatePending" only changes the loading indicator.
            if (e.PropertyName.Equals("Data") || e.PropertyName.Equals("Status"))
            {
                UpdateScreenPaymentsAndDebts();
            }
            else if (e.PropertyName.Equals("IsUpdatePending"))
            {
                RaisePropertyChanged(() => IsDebtsLoading);
            }
        }

        /// <summary>
        /// The model must report itself available and also hold data; otherwise every payments
        /// property reads as absent.
        /// </summary>
        private bool IsPaymentsAndDebtsAvailable => _paymentsAndDebts.IsAvailable() && _paymentsAndDebts.Data != null;

        /// <summary>
        /// An empty payment list counts as no history, just like a null list.
        /// </summary>
        public bool HasPaymentsHistoric => IsPaymentsAndDebtsAvailable && _paymentsAndDebts.Data.Payments != null && _paymentsAndDebts.Data.Payments.Count > 0;

        /// <summary>
        /// When the service is closed, the command only shows the disabled-service popup and
        /// records nothing; otherwise it records the click before navigating.
        /// </summary>
        public ExclusiveCommand GoToPaymentsCommand => _goToPaymentsCommand ?? (_goToPaymentsCommand = new ExclusiveCommand(async () =>
                                                       {
                                                                 if (!IsCompensationPaymentsAndDebtsServiceOpen)
                                                                 {
                                                                       await _dialogService.ShowMessageAsync(AppResources.CompensationPaymentsServiceDisabledPopupMessage, AppResources.CompensationPaymentsServiceDisabledPopupTitle, AppResources.CompensationPaymentsServiceDisabledPopupButton);
                                                                 }
                                                                 else
                                                                 {
                                                                       _tracker.PaymentsButtonClicked(ParentVm);
                                                                       await NavigationService.NavigateTo("CompensationPaymentsPage", true);
                                                                 }
                                                       }));

        /// <summary>
        /// Only the DISABLED status closes the service, so every other status, loading included,
        /// keeps the button active.
        /// </summary>
        public bool IsCompensationPaymentsAndDebtsServiceOpen => _paymentsAndDebts.Status != ModelStatus.DISABLED;

        public bool IsDebtsLoading => _paymentsAndDebts.IsUpdatePending;

        #endregion

        public void UpdateScreenCompensation()
        {
            RaisePropertyChanged(() => MonthlyMessage);
            RaisePropertyChanged(() => MonthlyAmount);
            RaisePropertyChanged(() => RemainingMessage);
            RaisePropertyChanged(() => RemainingDuration);
            RaisePropertyChanged(() => HasRemaining);
            RaisePropertyChanged(() => IsCompensated);
            RaisePropertyChanged(() => HasSuspensionMessage);
            RaisePropertyChanged(() => AccountingDate);
            RaisePropertyChanged(() => RemainingDate);
            RaisePropertyChanged(() => HasCompensation);
            RaisePropertyChanged(() => IsCompensationNoInfos);
            RaisePropertyChanged(() => IsCompensationServiceOpen);
            RaisePropertyChanged(() => IsCompensationServiceAvailable);
            RaisePropertyChanged(() => HasRemainingEndDateIS);
            RaisePropertyChanged(() => RemainingEndDateIS);
            RaisePropertyChanged(() => RemainingEndDateDescription);
            RaisePropertyChanged(() => HasBackToWorkSimulatorEnabled);
        }

        /// <summary>
        /// Property names other than "Data" and "Status" are ignored.
        /// </summary>
        private void CompensationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Data":
                case "Status":
                    UpdateScreenCompensation();
                    break;
            }
        }

        /// <summary>
        /// Any one of the three conditions is enough to show the compensation block.
        /// </summary>
        public bool HasCompensation => IsCompensated || HasRemaining || HasSuspensionMessage;

        /// <summary>
        /// This is the empty state: the service is open and available, but none of the compensation
        /// conditions hold.
        /// </summary>
        public bool IsCompensationNoInfos => !HasCompensation && IsCompensationServiceOpen && IsCompensationServiceAvailable;

        public string MonthlyMessage
        {
            get
            {
                // A logged-out user sees no monthly message.
                if(!IsLoggedIn)
                    return string.Empty;
                var date = AccountingDate;
                // default(DateTime) equals DateTime.MinValue, so this test rejects the fallback
                // date returned when the data is missing.
                if (date != default(DateTime) && date > DateTime.MinValue && date < DateTime.MaxValue)
                {
                    // Adding a zero TimeSpan leaves midnight today. If today is the 10th, a date
                    // of the 9th selects the past-tense message, and the 10th or later selects the
                    // upcoming one.
                    if (date < DateTime.Now.Date.Add(new TimeSpan(0, 0, 0)))
                    {
                        return string.Format(AppResources.CompensationMonthlyMessagePassed, date);
                    }
                    return string.Format(AppResources.CompensationMonthlyMessage, date);
                }

                return string.Empty;
            }
        }

        public string RemainingMessage
        {
            get
            {
                // Uses the same date validity test as MonthlyMessage, but without the login check.
                var date = RemainingDate;
                if (date != default(DateTime) && date > DateTime.MinValue && date < DateTime.MaxValue)
                {
                    return string.Format(AppResources.CompensationRemainingMessage, date);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// This is null when no data has loaded; callers rely on TryGetValue or an explicit null
        /// check.
        /// </summary>
        private CompensationData CompensationInfo => _compensation.Data;

        /// <summary>
        /// The remaining duration is turned into text and placed into the resource template; with
        /// no data, the failure yields an empty string.
        /// </summary>
        public string RemainingDuration => TryGetValue(() => ParameterizedStringFormater.Format(AppResources.CompensationRemainingDuration, CompensationInfo.RemainingDuration.ToString()), string.Empty);

        public string MonthlyAmount => TryGetValue(() => string.Format(AppResources.CompensationMonthlyAmount, CompensationInfo.MonthlyAmount), string.Empty);

        public bool HasRemaining => TryGetValue(() => CompensationInfo.HasRemaining, false);

        public bool HasRemainingEndDateIS => TryGetValue(() => CompensationInfo.HasRemainingIS, false);

        /// <summary>
        /// The service must be open, the monthly amount positive and the accounting date valid. For
        /// example, an amount of 0 with a valid date still reads as not compensated.
        /// </summary>
        public bool IsCompensated => IsCompensationServiceOpen && TryGetValue(() => CompensationInfo.MonthlyAmount > 0 && CompensationInfo.AccountingDate > DateTime.MinValue && CompensationInfo.AccountingDate < DateTime.MaxValue && CompensationInfo.AccountingDate != default(DateTime), false);

        public bool HasSuspensionMessage => TryGetValue(() => CompensationInfo.CompensationStatus == CompensationStatus.SUSPENDED, false);

        public DateTime AccountingDate => TryGetValue(() => CompensationInfo.AccountingDate, default(DateTime));

        public DateTime RemainingDate => TryGetValue(() => CompensationInfo.RemainingDate, default(DateTime));

        public DateTime RemainingEndDateIS => TryGetValue(() => CompensationInfo.EndDateCompensationIS, default(DateTime));

        /// <summary>
        /// The end-date text is formatted only when the data marks an IS end date.
        /// </summary>
        public string RemainingEndDateDescription => HasRemainingEndDateIS ? TryGetValue(() => string.Format(AppResources.CompensationRemainingEndDateDescription, RemainingEndDateIS), string.Empty) : string.Empty;

        public ExclusiveCommand ReliquatHelpCommand => _reliquatHelpCommand ?? (_reliquatHelpCommand = new ExclusiveCommand(async () =>
                                                       {
                                                             _tracker.RemainingHelpButtonClicked(ParentVm);
                                                             // The click is recorded first, and the popup text
                                                             // depends on whether an IS end date exists.
                                                             await _dialogService.ShowMessageAsync(HasRemainingEndDateIS ? AppResources.CompensationRemainingHelpPopupMessageEndDateIS : AppResources.CompensationRemainingHelpPopupMessage, AppResources.CompensationRemainingHelpPopupTitle, AppResources.CompensationRemainingHelpPopupButton);
                                                       }));

        /// <summary>
        /// The service counts as open unless it is disabled; even a disabled model still counts as
        /// open when it reports being available.
        /// </summary>
        public bool IsCompensationServiceOpen => !_compensation.IsDisabled() || _compensation.IsAvailable();

        /// <summary>
        /// Both unavailability reasons, configuration and general, must be absent.
        /// </summary>
        public bool IsCompensationServiceAvailable => !_compensation.IsUnavailableBecauseConfig() && !_compensation.IsUnavailable();

        #region Back to work simulator

        public void UpdateScreenBackToWorkSimulator()
        {
            // The notifications are raised through the main-thread helper because this runs from
            // configuration events as well as from screen refreshes.
            DeviceProxy.EnsureInvokeOnMainThread(() =>
            {
                RaisePropertyChanged(() => IsBackToWorkSimulatorServiceOpen);
                RaisePropertyChanged(() => HasBackToWorkSimulatorEnabled);
            });
        }

        /// <summary>
        /// The simulator properties depend on the user info, so they are refreshed before the base
        /// refresh.
        /// </summary>
        protected override void UpdateScreenAfterUserInfoChanged()
        {
            UpdateScreenBackToWorkSimulator();
            base.UpdateScreenAfterUserInfoChanged();
        }

        public bool IsBackToWorkSimulatorServiceOpen => _appConfiguration.IsBackToWorkSimulatorOpen;

        /// <summary>
        /// The IsLoggedIn check short-circuits before Session.CurrentUser is read. The
        /// configuration flag is not part of this test; the command checks it on tap.
        /// </summary>
        public bool HasBackToWorkSimulatorEnabled => IsLoggedIn && !Session.CurrentUser.UserInfo.IsPeriodicShowbizWorker && IsEligibleToCompensationSimulation();
        private bool IsEligibleToCompensationSimulation()
        {
            // All four conditions must hold. For example, a DailySalary of 0 makes the user
            // ineligible even while compensation is in progress.
            return CompensationInfo != null && CompensationInfo.IsCompensationAreInProgress && CompensationInfo.DailySalary > 0 && CompensationInfo.DailyAllocation > 0;
        }

        /// <summary>
        /// When the simulator is closed by configuration, the command only shows the
        /// disabled-service popup; otherwise it records the click and opens the declaration page.
        /// </summary>
        public ExclusiveCommand GoToWorkSimulatorCommand => _goToWorkSimulatorCommand ?? (_goToWorkSimulatorCommand = new ExclusiveCommand(async () =>
                                                            {
                                                                  if (!IsBackToWorkSimulatorServiceOpen)
                                                                  {
                                                                        await _dialogService.ShowMessageAsync(AppResources.BackToWorkSimulatorServiceDisabledPopupMessage, AppResources.BackToWorkSimulatorServiceDisabledPopupTitle, AppResources.BackToWorkSimulatorServiceDisabledPopupButton);
                                                                  }
                                                                  else
                                                                  {
                                                                        _tracker.SimulatorButtonClicked(ParentVm);
                                                                        await NavigationService.NavigateTo("BackToWorkSimulatorDeclarationPage", true);
                                                                  }
                                                            }));
        #endregion
    }
}
