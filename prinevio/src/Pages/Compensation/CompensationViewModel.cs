/*
 * Drives the compensation page by computing display values from three models: compensation,
 * allocation request, and payments and debts. The constructor subscribes to each model's property
 * changes and Cleanup detaches them. A Data or Status change re-raises the bound properties of
 * that model's section through the UpdateScreen methods. Getters read the models on every call,
 * and those that read compensation data go through TryGetValue, so missing data yields empty
 * defaults. Commands open the login, payments, debts, website and help flows, and after a
 * successful login LogUser pushes credentials, reloads data, then returns home or goes back
 * depending on which services answered.
 */
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Commands;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Services.Navigation.Enum;
using SeldeTo.Core.Session;
using prinevio.Sources.Constants;
using prinevio.Sources.Domains.AllocationRequest;
using prinevio.Sources.Model;
using prinevio.Sources.Model.AllocationRequest;
using prinevio.Sources.Model.Compensation;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.PaymentsAndDebts;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.Home.MenuItems.Compensation;
using prinevio.Sources.Res;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using NormeZo.Commons.Utils;
using NormeZo.Dialogs;
using NormeZo.Localization;
using NormeZo.Localization.Services.Resources;
using Xamarin.Forms;
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Pages.Compensation
{
    public class CompensationViewModel : PeViewModelBase
    {
        private readonly ICompensation _compensation;
        private readonly IAllocationRequest _allocation;
        private readonly IPaymentsAndDebtsModel _paymentsAndDebts;
        private readonly IDialogManager _dialogService;
        private ExclusiveRelayCommand _goToWebsiteCommand;
        private ExclusiveRelayCommand _goToLoginCommand;
        private ExclusiveRelayCommand _goToPaymentsCommand;
        private ExclusiveRelayCommand _goToDebtsCommand;
        /// <summary>
        /// The five command fields start null and are filled on first read of their property, so
        /// bindings keep getting the same cached instance.
        /// </summary>
        private ExclusiveRelayCommand _reliquatHelpCommand;
        private readonly IModalActionsManager _modalActionManager;
        /// <summary>
        /// Receives page-launch and button-click events; each call passes this view model.
        /// </summary>
        private readonly CompensationPageTracker _tracker;
        private readonly ILocalizationResxProvider _resxProvider;

        /// <summary>
        /// Stores the injected models and services, then subscribes to the three models' change
        /// events, so the screen refreshes as soon as a model changes.
        /// </summary>
        public CompensationViewModel(ISessionManager<IPeUser> session, IPeLoginNavigationService<IPeUser> navigationService,
            ICompensation compensation, IAllocationRequest allocation, IPaymentsAndDebtsModel paymentsAndDebts,
            IDialogManager dialogService, IModalActionsManager modalActionManager, ILocalizationResxProvider resxProvider,
            CompensationPageTracker tracker)
        : base(session, navigationService)
        {
            this._dialogService = dialogService;

            this._compensation = compensation;
            this._allocation = allocation;
            this._paymentsAndDebts = paymentsAndDebts;
            this._resxProvider = resxProvider;
            this._modalActionManager = modalActionManager;
            this._tracker = tracker;

            ((INotifyPropertyChanged)_compensation).PropertyChanged += CompensationPropertyChanged;
            ((INotifyPropertyChanged)_allocation).PropertyChanged += AllocationRequestPropertyChanged;
            ((INotifyPropertyChanged)_paymentsAndDebts).PropertyChanged += PaymentsAndDebtsPropertyChanged;
        }

        /// <summary>
        /// Must run when the page is discarded: it removes exactly the three handlers added in the
        /// constructor, so the models stop calling into a dead view model.
        /// </summary>
        public override void Cleanup()
        {
            base.Cleanup();

            ((INotifyPropertyChanged)_compensation).PropertyChanged -= CompensationPropertyChanged;
            ((INotifyPropertyChanged)_allocation).PropertyChanged -= AllocationRequestPropertyChanged;
            ((INotifyPropertyChanged)_paymentsAndDebts).PropertyChanged -= PaymentsAndDebtsPropertyChanged;
        }
        /// <summary>
        /// Each time the page appears, a page-launched event goes to the tracker; nothing is
        /// reloaded here.
        /// </summary>
        public override void OnAppearing()
        {
            SendEvent();
        }
        private void SendEvent()
        {
            this._tracker.PageLaunched(this);
        }

        /// <summary>
        /// Makes sure payments and debts are loaded before the payments or debts page opens. A
        /// pending update is awaited through Ready; otherwise, if the model is unavailable, a
        /// forced update runs. Either way, each step runs behind the loading modal. If the data is
        /// still unavailable afterwards, the retry loop below runs. The method can end with the
        /// model still unavailable, so callers check IsAvailable themselves.
        /// </summary>
        async private Task CheckAndUpdatePayments()
        {
            if (_paymentsAndDebts.IsUpdatePending)
            {
                await _modalActionManager.ExecuteModalAction(async () =>
                {
                    await _paymentsAndDebts.Ready();
                }, AppResources.Loading);
            }
            else if (_paymentsAndDebts.IsUnavailable())
            {
                await _modalActionManager.ExecuteModalAction(async () =>
                {
                    await _paymentsAndDebts.ForceUpdate();
                }, AppResources.Loading);
            }
            // Repeats for as long as the model stays unavailable: each pass asks the user, and
            // only a retry answer triggers another forced update; cancel leaves the loop with the
            // data still missing.
            while (_paymentsAndDebts.IsUnavailable())
            {
                var shouldRetry = await ShowNetErrorPopupWithRetryAndCancel();
                if (!shouldRetry)
                {
                    break;
                }
                await _modalActionManager.ExecuteModalAction(async () =>
                {
                    await _paymentsAndDebts.ForceUpdate();
                }, AppResources.Loading);
            }
        }

        /// <summary>
        /// Returns the dialog result, where true is taken as the Retry button and false as Cancel.
        /// </summary>
        async private Task<bool> ShowNetErrorPopupWithRetryAndCancel()
        {
            return await _dialogService.ShowMessageAsync(AppResources.NetworkErrorPopupDefaultMessage,
                AppResources.NetworkErrorPopupTitle, AppResources.Retry, AppResources.Cancel, 1000);
        }

        /// <summary>
        /// Refreshes all three sections; MenuItemStatus is raised twice, once by the allocation
        /// refresh and once by the compensation refresh.
        /// </summary>
        public void UpdateScreen()
        {
            UpdateScreenAllocation();
            UpdateScreenCompensation();
            UpdateScreenPaymentsAndDebts();
        }

        /// <summary>
        /// Raises every property derived from the allocation model, including MenuItemStatus, which
        /// also depends on it.
        /// </summary>
        public void UpdateScreenAllocation()
        {
            RaisePropertyChanged(() => this.MenuItemStatus);
            RaisePropertyChanged(() => this.AllocationRequestIcon);
            RaisePropertyChanged(() => this.AllocationRequestStatusState);
            RaisePropertyChanged(() => this.AllocationRequestContent);
            RaisePropertyChanged(() => this.AllocationRequestContentComplementary);
            RaisePropertyChanged(() => this.HasAllocationRequest);
            RaisePropertyChanged(() => this.IsAllocationRequestNoInfos);
            RaisePropertyChanged(() => this.IsAllocationRequestServiceOpen);
            RaisePropertyChanged(() => this.IsAllocationRequestServiceAvailable);
        }

        /// <summary>
        /// Raises the properties tied to payments and debts; MessageBarText is listed here because
        /// its value depends partly on this model.
        /// </summary>
        public void UpdateScreenPaymentsAndDebts()
        {
            RaisePropertyChanged(() => this.HasPaymentsHistoric);
            RaisePropertyChanged(() => this.HasDebts);
            RaisePropertyChanged(() => this.Debts);
            RaisePropertyChanged(() => this.IsDebtsLoading);
            RaisePropertyChanged(() => this.MessageBarText);
            RaisePropertyChanged(() => this.IsCompensationPaymentsAndDebtsServiceOpen);
        }

        /// <summary>
        /// Raises every compensation-derived property; HasCompensation and IsCompensationNoInfos
        /// are computed from other raised flags, so all of them are re-read together.
        /// </summary>
        public void UpdateScreenCompensation()
        {
            RaisePropertyChanged(() => this.MenuItemStatus);
            RaisePropertyChanged(() => this.MonthlyMessage);
            RaisePropertyChanged(() => this.MonthlyAmount);
            RaisePropertyChanged(() => this.SuspensionMessage);
            RaisePropertyChanged(() => this.RemainingMessage);
            RaisePropertyChanged(() => this.RemainingDuration);
            RaisePropertyChanged(() => this.HasRemaining);
            RaisePropertyChanged(() => this.IsCompensated);
            RaisePropertyChanged(() => this.HasSuspensionMessage);
            RaisePropertyChanged(() => this.AccountingDate);
            RaisePropertyChanged(() => this.RemainingDate);
            RaisePropertyChanged(() => this.HasCompensation);
            RaisePropertyChanged(() => this.IsCompensationNoInfos);
            RaisePropertyChanged(() => this.IsCompensationServiceOpen);
            RaisePropertyChanged(() => this.IsCompensationServiceAvailable);
        }

        /// <summary>
        /// Data and Status changes both lead to the same full compensation refresh; any other
        /// property name is ignored.
        /// </summary>
        void CompensationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Data"))
            {
                UpdateScreenCompensation();
            } else if ("Status".Equals(e.PropertyName))
            {
                UpdateScreenCompensation();
            }
        }

        /// <summary>
        /// Mirrors the compensation handler for the allocation model: only Data or Status changes
        /// refresh its section.
        /// </summary>
        void AllocationRequestPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Data"))
            {
                UpdateScreenAllocation();
            } else if ("Status".Equals(e.PropertyName))
            {
                UpdateScreenAllocation();
            }
        }

        /// <summary>
        /// A Data or Status change refreshes the whole payments section, while an IsUpdatePending
        /// change only touches the two properties that read that flag, the loading indicator and
        /// the message bar.
        /// </summary>
        void PaymentsAndDebtsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Data") || e.PropertyName.Equals("Status"))
            {
                UpdateScreenPaymentsAndDebts();
            } else if (e.PropertyName.Equals("IsUpdatePending"))
            {
                RaisePropertyChanged(() => this.IsDebtsLoading);
                RaisePropertyChanged(() => this.MessageBarText);
            }
        }

        #region Aides testabilite
        /// <summary>
        /// Catches every exception from f, not only a null dereference. With no full compensation
        /// data, CompensationInfo is null, the read throws, and defaultValue comes back instead.
        /// </summary>
        static T TryGetValue<T>(Func<T> f, T defaultValue) //Fonction typé qui evite le try/catch des Binding -> Ca plante pas ;)
        {
            try {
                return f();
            } catch {
                return defaultValue;
            }
        }
        #endregion


        #region compensation data
        /// <summary>
        /// True when at least one of the monthly message, remaining message or suspension message
        /// has text.
        /// </summary>
        public bool HasCompensation
        {
            get
            {
                return (IsCompensated || HasRemaining || HasSuspensionMessage);
            }
        }
        /// <summary>
        /// True only for the case where the service is open and reachable but returned nothing to
        /// show, which keeps it apart from the disabled or unavailable states.
        /// </summary>
        public bool IsCompensationNoInfos
        {
            get
            {
                return (!HasCompensation && IsCompensationServiceOpen && IsCompensationServiceAvailable);
            }
        }
        /// <summary>
        /// Empty when no one is logged in; otherwise the message from full compensation data, or
        /// empty when that data is missing.
        /// </summary>
        public string MonthlyMessage
        {
            get
            {
                if(this.IsLoggedIn == false)
                {
                    return String.Empty;
                }

                return TryGetValue<string>(() =>
                {
                    return CompensationInfo.MonthlyMessage;
                }, String.Empty);
            }
        }
        /// <summary>
        /// Follows the same rule as MonthlyMessage: empty when logged out, otherwise the data value
        /// or empty.
        /// </summary>
        public string SuspensionMessage
        {
            get
            {
                if(this.IsLoggedIn == false)
                {
                    return String.Empty;
                }

                return TryGetValue<string>(() =>
                {
                    return CompensationInfo.SuspensionMessage;
                }, String.Empty);
            }
        }
        /// <summary>
        /// Unlike MonthlyMessage, this has no login check and relies only on CompensationInfo being
        /// present.
        /// </summary>
        public string RemainingMessage
        {
            get
            {
                return TryGetValue<string>(() =>
                {
                    return CompensationInfo.RemainingMessage;
                }, String.Empty);
            }
        }

        /// <summary>
        /// Null unless the model reports full data, so partial data is treated as no data by every
        /// getter below.
        /// </summary>
        CompensationData CompensationInfo
        {
            get
            {
                return _compensation.HasFullData() ? _compensation.Data : null;
            }
        }
        /// <summary>
        /// Formats the remaining duration into the localized template; missing data or a failing
        /// format yields an empty string.
        /// </summary>
        public string RemainingDuration
        {
            get
            {
                return TryGetValue<string>(() =>
                {
                    return ZaltevanStringFormater.Format(AppResources.CompensationRemainingDuration, CompensationInfo.RemainingDuration.ToString());
                }, String.Empty);
            }
        }

        /// <summary>
        /// String.Format inserts the amount into the localized template; a null CompensationInfo or
        /// a FormatException from the template both end in an empty string.
        /// </summary>
        public string MonthlyAmount
        {
            get
            {
                return TryGetValue<string>(() =>
                {
                    return String.Format(AppResources.CompensationMonthlyAmount, CompensationInfo.MonthlyAmount);
                }, String.Empty);
            }
        }

        /// <summary>
        /// True when the remaining message has text; missing data gives false through the
        /// TryGetValue default.
        /// </summary>
        public bool HasRemaining
        {
            get
            {
                return TryGetValue<bool>(() =>
                {
                    return String.IsNullOrEmpty(CompensationInfo.RemainingMessage) == false;
                }, false);
            }
        }
        /// <summary>
        /// True when the monthly message has text. This reading skips the login check that
        /// MonthlyMessage applies.
        /// </summary>
        public bool IsCompensated
        {
            get
            {
                return TryGetValue<bool>(() =>
                {
                    return String.IsNullOrEmpty(CompensationInfo.MonthlyMessage) == false;
                }, false);
            }
        }

        /// <summary>
        /// Requires both an available status and non-null data, so callers below can dereference
        /// Data safely.
        /// </summary>
        private bool IsPaymentsAndDebtsAvailable
        {
            get
            {
                return _paymentsAndDebts.IsAvailable() && _paymentsAndDebts.Data != null;
            }
        }
        /// <summary>
        /// True only when the payment list exists and holds at least one entry; a null or empty
        /// list both give false.
        /// </summary>
        public bool HasPaymentsHistoric
        {
            get
            {
                return (IsPaymentsAndDebtsAvailable && _paymentsAndDebts.Data.Payments != null && _paymentsAndDebts.Data.Payments.Count > 0);
            }
        }

        /// <summary>
        /// Same checks as HasPaymentsHistoric, applied to the debts list.
        /// </summary>
        public bool HasDebts
        {
            get
            {
                return (IsPaymentsAndDebtsAvailable && _paymentsAndDebts.Data.Debts != null && _paymentsAndDebts.Data.Debts.Count > 0);
            }
        }
        /// <summary>
        /// Returns the model's own list when there are debts, and null otherwise, never an empty
        /// list.
        /// </summary>
        public List<DebtsData> Debts
        {
            get
            {
                return (HasDebts ? _paymentsAndDebts.Data.Debts : null);
            }
        }

        /// <summary>
        /// True when the suspension message has text; missing data gives false.
        /// </summary>
        public bool HasSuspensionMessage
        {
            get
            {

                return TryGetValue<bool>(() =>
                {
                    return String.IsNullOrEmpty(CompensationInfo.SuspensionMessage) == false;
                }, false);
            }
        }
        /// <summary>
        /// When data is missing, this returns default(DateTime), the minimum date, rather than
        /// null.
        /// </summary>
        public DateTime AccountingDate
        {
            get
            {
                return TryGetValue<DateTime>(() =>
                {
                    return CompensationInfo.AccountingDate;
                }, default(DateTime));
            }
        }
        /// <summary>
        /// Uses the same fallback as AccountingDate: default(DateTime) when compensation data is
        /// missing.
        /// </summary>
        public DateTime RemainingDate
        {
            get
            {
                return TryGetValue<DateTime>(() =>
                {
                    return CompensationInfo.RemainingDate;
                }, default(DateTime));
            }
        }

        /// <summary>
        /// Logs the click, then opens login and passes LogUser as the callback that receives the
        /// login result.
        /// </summary>
        public ExclusiveRelayCommand GoToLoginCommand
        {
            get
            {
                return _goToLoginCommand ?? (_goToLoginCommand = new ExclusiveRelayCommand(async () =>
                {
                    _tracker.LoginButtonClicked(this);
                    await NavigationService.GoToLogin(LogUser);
                }));
            }
        }

        /// <summary>
        /// A closed service only shows the disabled popup. Otherwise data is loaded or retried
        /// first. The page opens only when the model is available and has payments; when the model
        /// is available with no payments, the no-history popup shows. If the user cancelled
        /// retries, nothing more happens.
        /// </summary>
        public ExclusiveRelayCommand GoToPaymentsCommand
        {
            get
            {
                return _goToPaymentsCommand ?? (_goToPaymentsCommand = new ExclusiveRelayCommand(async () =>
                {
                    if (!IsCompensationPaymentsAndDebtsServiceOpen)
                    {
                        await _dialogService.ShowMessageAsync(AppResources.CompensationPaymentsServiceDisabledPopupMessage,
                            AppResources.CompensationPaymentsServiceDisabledPopupTitle, AppResources.CompensationPaymentsServiceDisabledPopupButton);
                        return;
                    }

                    await CheckAndUpdatePayments();
                    if (_paymentsAndDebts.IsAvailable())
                    {
                        if (HasPaymentsHistoric)
                        {
                            await NavigationService.NavigateTo("CompensationPaymentsPage");
                        } else
                        {
                            await _dialogService.ShowMessageAsync(AppResources.CompensationPaymentsNoHistoricPopupMessage,
                                AppResources.CompensationPaymentsNoHistoricPopupTitle, AppResources.CompensationPaymentsNoHistoricPopupButton);
                        }
                    }
                }));
            }
        }

        /// <summary>
        /// Uses the same gate as payments. Once the data is available, no debts shows a popup, and
        /// one or more debts opens the debts page.
        /// </summary>
        public ExclusiveRelayCommand GoToDebtsCommand
        {
            get
            {
                return _goToDebtsCommand ?? (_goToDebtsCommand = new ExclusiveRelayCommand(async () =>
                {
                    if (!IsCompensationPaymentsAndDebtsServiceOpen)
                    {
                        await _dialogService.ShowMessageAsync(AppResources.CompensationDebtsServiceDisabledPopupMessage,
                            AppResources.CompensationDebtsServiceDisabledPopupTitle, AppResources.CompensationDebtsServiceDisabledPopupButton);
                        return;
                    }

                    // As for payments, a pending or missing update is awaited first; if the user
                    // cancels while data is still missing, nothing more is shown.
                    await CheckAndUpdatePayments();
                    if (!_paymentsAndDebts.IsAvailable())
                    {
                        return;
                    }
                    if (!HasDebts)
                    {
                        await _dialogService.ShowMessageAsync(AppResources.CompensationNoDebtsPopupMessage,
                            AppResources.CompensationNoDebtsPopupTitle, AppResources.CompensationNoDebtsPopupButton);
                    } else
                    {
                        await NavigationService.NavigateTo("CompensationDebtsPage");
                    }
                }));
            }
        }
        /// <summary>
        /// Logs the click, then opens the configured website address in the device's browser
        /// through Device.OpenUri.
        /// </summary>
        public ExclusiveRelayCommand GoToWebsiteCommand
        {
            get
            {
                return _goToWebsiteCommand ?? (_goToWebsiteCommand = new ExclusiveRelayCommand(() =>
                {
                    _tracker.WebSiteButtonClicked(this);
                    Device.OpenUri(new Uri(EnvironmentConstants.WEB_SITE_SELDETO));
                }));
            }
        }
        /// <summary>
        /// Only shows an explanatory popup about the remaining amount; no data is read.
        /// </summary>
        public ExclusiveRelayCommand ReliquatHelpCommand
        {
            get
            {
                return _reliquatHelpCommand ?? (_reliquatHelpCommand = new ExclusiveRelayCommand(async () =>
                {
                    await _dialogService.ShowMessageAsync(AppResources.CompensationRemainingHelpPopupMessage,
                                AppResources.CompensationRemainingHelpPopupTitle, AppResources.CompensationRemainingHelpPopupButton);
                }));
            }
        }
        #endregion

        #region allocation data
        /// <summary>
        /// The eight handled statuses share four images in pairs, for example both DONE and
        /// DONE_TEMPORARILY show the processed image. Any other status, such as NONE, missing data
        /// or an unavailable model falls through to the no-information image.
        /// </summary>
        public string AllocationRequestIcon
        {
            get
            {
                if (_allocation.IsAvailable() && _allocation.Data != null)
                {
                    switch (_allocation.Data.Status)
                    {
                        case AllocationRequestStatusEnum.WAIT:
                            return "compensation_allocation_request_treatment.png";
                        case AllocationRequestStatusEnum.PROCESS:
                            return "compensation_allocation_request_treatment.png";
                        case AllocationRequestStatusEnum.WAIT_ATTACHEMENT:
                            return "compensation_allocation_request_waiting.png";
                        case AllocationRequestStatusEnum.RECOVERY_ATTACHEMENT:
                            return "compensation_allocation_request_waiting.png";
                        case AllocationRequestStatusEnum.DONE:
                            return "compensation_allocation_request_processed.png";
                        case AllocationRequestStatusEnum.DONE_TEMPORARILY:
                            return "compensation_allocation_request_processed.png";
                        case AllocationRequestStatusEnum.WITHOUT_RESULT:
                            return "compensation_allocation_request_nothing.png";
                        case AllocationRequestStatusEnum.NOT_APPLICABLE:
                            return "compensation_allocation_request_nothing.png";
                    }
                }
                return "compensation_allocation_request_no_information.png";
            }
        }

        /// <summary>
        /// A request counts as present only when its title has non-blank text, so a whitespace-only
        /// title is treated as no request.
        /// </summary>
        public bool HasAllocationRequest
        {
            get
            {
                return _allocation.IsAvailable() && _allocation.Data != null && !string.IsNullOrWhiteSpace(_allocation.Data.Title);
            }
        }

        /// <summary>
        /// True when the allocation service is open and reachable but has no titled request to
        /// show.
        /// </summary>
        public bool IsAllocationRequestNoInfos
        {
            get
            {
                return !HasAllocationRequest && IsAllocationRequestServiceOpen && IsAllocationRequestServiceAvailable;
            }
        }

        /// <summary>
        /// Builds the resource key from the enum's integer value. For example, a status stored as 3
        /// looks up AllocationRequestStatus3Label. ResourceManager.GetString returns null when no
        /// such key exists. NONE, missing data and an unavailable model give an empty string
        /// instead.
        /// </summary>
        public string AllocationRequestStatusState
        {
            get
            {
                if(_allocation.IsAvailable() && _allocation.Data!=null && _allocation.Data.Status != AllocationRequestStatusEnum.NONE)
                {
                    return _resxProvider.ResourceManager.GetString($"AllocationRequestStatus{(int)_allocation.Data.Status}Label") ;
                }
                return String.Empty;
            }
        }


        /// <summary>
        /// Passes the model's text through as is, which may be null, when data exists; otherwise
        /// the result is empty.
        /// </summary>
        public string AllocationRequestContent
        {
            get
            {
                if(_allocation.IsAvailable() && _allocation.Data!=null)
                {
                    return _allocation.Data.Content;
                }
                return String.Empty;
            }
        }


        /// <summary>
        /// Follows the same rule as AllocationRequestContent for the complementary text.
        /// </summary>
        public string AllocationRequestContentComplementary
        {
            get
            {
                if(_allocation.IsAvailable() && _allocation.Data!=null)
                {
                    return _allocation.Data.ContentComplementary;
                }
                return String.Empty;
            }
        }

        #endregion

        #region menuitem
        /// <summary>
        /// Combines each service's availability, open state and data into a displayed status per
        /// service, then merges the two into the menu item status. Allocation data is passed raw,
        /// while compensation data goes through CompensationInfo and is null unless full.
        /// </summary>
        public CompensationMenuItemStatus MenuItemStatus
        {
            get
            {
                return CompensationMenuItemStatusGrid.GetStatus(
                          CompensationMenuItemStatusGrid.GetDisplayedAllocationRequestStatus(
                              IsAllocationRequestServiceAvailable,
                              IsAllocationRequestServiceOpen,
                              _allocation.Data
                          ),
                          CompensationMenuItemStatusGrid.GetDisplayedCompensationStatus(
                              IsCompensationServiceAvailable,
                              IsCompensationServiceOpen,
                              CompensationInfo
                          )
                );
            }
        }

        #endregion
        #region services de paiement 
        /// <summary>
        /// Only an explicit DISABLED status closes the service; every other status, unavailable
        /// included, counts as open.
        /// </summary>
        public bool IsCompensationPaymentsAndDebtsServiceOpen
        {
            get { return _paymentsAndDebts.Status != ModelStatus.DISABLED; }
        }
        #endregion

        #region services recu en général
        /// <summary>
        /// False only when the service is disabled and also not available; an available service
        /// counts as open even if it also reports disabled.
        /// </summary>
        public bool IsCompensationServiceOpen
        {
            get { return (_compensation.IsDisabled() == false || _compensation.IsAvailable()); }
        }

        /// <summary>
        /// Applies the same rule as IsCompensationServiceOpen to the allocation model.
        /// </summary>
        public bool IsAllocationRequestServiceOpen
        {
            get { return (_allocation.IsDisabled() == false || _allocation.IsAvailable()); }
        }

        /// <summary>
        /// Both the configuration-based unavailability and the general unavailability must be
        /// false.
        /// </summary>
        public bool IsCompensationServiceAvailable
        {
            get { return (_compensation.IsUnavailableBecauseConfig() == false && _compensation.IsUnavailable() == false); }
        }

        public bool IsAllocationRequestServiceAvailable
        {
            get { return (_allocation.IsUnavailableBecauseConfig() == false && _allocation.IsUnavailable() == false); }
        }

        /// <summary>
        /// Reflects the model flag directly; the payments handler re-raises it whenever
        /// IsUpdatePending changes.
        /// </summary>
        public bool IsDebtsLoading
        {
            get { return _paymentsAndDebts.IsUpdatePending; }
        }

        /// <summary>
        /// Shows the missing-data label if compensation or allocation is unavailable, or if
        /// payments are unavailable with no update in flight. For example, payments unavailable but
        /// still updating gives null, so no bar shows until the update settles.
        /// </summary>
        public string MessageBarText
        {
            get
            {
                return ((_allocation.IsUnavailable() || _compensation.IsUnavailable()
                         || (!_paymentsAndDebts.IsUpdatePending && _paymentsAndDebts.IsUnavailable())) ? AppResources.CompensationMissingDataMessageLabel : null);
            }
        }

        #endregion

        /// <summary>
        /// Callback given to the login flow; any result other than SUCCESS just goes back. On
        /// success, data reloads behind the loading modal, and the checks below run in order: both
        /// services disabled sends the user home with the disabled popup. Other combinations where
        /// neither service is usable, or a false result from the load, send the user home with the
        /// unavailable popup. Everything else, such as compensation available with allocation
        /// unavailable, goes back to the page.
        /// </summary>
        private async void LogUser(LoginNavigationStateEnum loginState)
        {
            if (loginState == LoginNavigationStateEnum.SUCCESS)
            {
                bool updated = await _modalActionManager.ExecuteModalAction<bool>(UpdateData, AppResources.Loading);

                if (_compensation.IsDisabled() && _allocation.IsDisabled())
                {
                    await NavigationService.GoToHomePageAndResetNavigation(true);
                    await _dialogService.ShowMessageAsync(AppResources.HomeServiceDisabledPopupMessage,
                        AppResources.HomeServiceDisabledPopupTitle, AppResources.HomeServiceDisabledPopupButton);
                    return;
                }

                if ((_compensation.IsUnavailable() && _allocation.IsDisabled())
                    || (_compensation.IsUnavailable() && _allocation.IsUnavailable())
                    || (_compensation.IsDisabled() && _allocation.IsUnavailable())
                    || !updated)
                {
                    await NavigationService.GoToHomePageAndResetNavigation(true);
                    await _dialogService.ShowMessageAsync(AppResources.HomeServiceUnavailablePopupMessage,
                        AppResources.HomeServiceUnavailablePopupTitle, AppResources.HomeServiceUnavailablePopupButton);
                    return;
                }
            }

            await NavigationService.GoBack();
        }

        /// <summary>
        /// Credentials are null when no user is in session; the same value is pushed into all three
        /// models before they update.
        /// </summary>
        private async Task<bool> UpdateData()
        {
            IPeUser loggedInUser = Session.CurrentUser;
            PeFullCredentials fullCredentials = loggedInUser==null?null:loggedInUser.GetFullCredentials();

            _compensation.SetUserAuth(fullCredentials);
            _allocation.SetUserAuth(fullCredentials);
            _paymentsAndDebts.SetUserAuth(fullCredentials);

            // Compensation and allocation are updated one after the other, and both finish before
            // the screen refresh below.
            await _compensation.Update();
            await _allocation.Update();

            // The payments update is started without being awaited, so this method returns before
            // it ends. Its later Data, Status and IsUpdatePending changes reach the screen through
            // PaymentsAndDebtsPropertyChanged.
            Task.Run(UpdatePaymentsAndDebts);

            // Raises every bound property now that compensation and allocation data are current.
            UpdateScreen();
            return true;
        }

        /// <summary>
        /// Wraps the model update so it can be handed to Task.Run as a method.
        /// </summary>
        private async Task UpdatePaymentsAndDebts()
        {
            await _paymentsAndDebts.Update();
        }
    }
}
