/*
 * Collects, over one visit to the compensation detail page, which parts of the page the user
 * touched and what state its data was in, and sends all of it as one exit event when the user
 * leaves. Initialize binds tracker keys to handlers. Click handlers either set private flags or
 * call LoadExitEvent, which copies those flags and view-model values into the shared _exitEvent.
 * HandleScreenExiting sends that event and then calls Reset. HandlePageLaunched also calls Reset
 * first, so each visit starts with cleared flags and a new event. Computed values are replaced by
 * fallbacks when the user is logged out or loading ended in error.
 */
using System;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages;
using prinevio.Sources.Pages.Compensation.Detail;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.Home.MenuItems.Compensation;

namespace prinevio.Sources.Analytics.Compensation
{
    public class FollowCompensationAnalyticsConfigurer :
        BaseFollowAnalyticsConfigurer<CompensationDetailViewModel>
    {
        /// <summary>
        /// Screen names tagged by HandlePageLaunched; HandleScreenExiting compares against exactly
        /// these two to decide whether an exit belongs to this page.
        /// </summary>
        public const string INDEMNISATION_NON_CONNECTE = "Mon Indemnisation déconnecté";
        public const string INDEMNISATION_DETAILS = "Mon Indemnisation connecté";
        public const string EVT_ON_LEAVING = "Mon Indemnisation";
        /// <summary>
        /// Expanded-state labels: ALREADY_EXPENDED when the menu item that opened the page targets
        /// that section, EXPENDED when the user clicked that section's expand/collapse button, and
        /// NOT_EXPENDED otherwise.
        /// </summary>
        private const string ALREADY_EXPENDED = "déjà dépliée";
        private const string EXPENDED = "dépliée";
        private const string NOT_EXPENDED = "non dépliée";
        /// <summary>
        /// Event built up during the current visit: it is recreated by Reset, filled by
        /// LoadExitEvent and the source-screen check, and then sent on exit.
        /// </summary>
        private FollowAnalyticsEvent _exitEvent;
        private bool _hasSetOriginConsent;
        /// <summary>
        /// Each flag only records that a click happened at least once during the visit, not whether
        /// the section is currently open; a second click does not clear it.
        /// </summary>
        private bool _hasUseExpendOrCollapseAllocationRequest;
        private bool _hasUseExpendOrCollapseCompensation;
        private bool _hasUseRemainingHelpButton;

        public FollowCompensationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            // HandlePageLaunched takes the base view-model type, so this cast relies on delegate
            // contravariance to fit Action<CompensationDetailViewModel>.
            RegisterScreen("CompensationDetailPageTracker.pageLaunched",
                (Action<CompensationDetailViewModel>) HandlePageLaunched);
            // The handlers registered here fall into two groups: those that only set a flag, and
            // those that record an exit action through LoadExitEvent.
            RegisterEvent("CompensationDetailPageTracker.goBackButtonClicked", (Action<CompensationDetailViewModel>) HandleGoBack);
            RegisterEvent("CompensationDetailPageTracker.allocationRequestExpandCollapseButtonClicked",
                (Action<CompensationDetailViewModel>) HandleAllocationRequestExpandCollapseButtonClicked);
            RegisterEvent("CompensationDetailPageTracker.compensationExpandCollapseButtonClicked",
                (Action<CompensationDetailViewModel>) HandleCompensationExpandCollapseButtonClicked);
            RegisterEvent("CompensationDetailPageTracker.allDebtsButtonClicked",
                (Action<CompensationDetailViewModel>) HandleAllDebtsButtonClicked);
            RegisterEvent("CompensationDetailPageTracker.debtsDetailButtonClicked",
                (Action<CompensationDetailViewModel>) HandleDebtsDetailButtonClicked);
            RegisterEvent("CompensationDetailPageTracker.loginButtonClicked",
                (Action<CompensationDetailViewModel>) HandleLoginButtonClicked);
            RegisterEvent("CompensationDetailPageTracker.paymentsButtonClicked",
                (Action<CompensationDetailViewModel>) HandlePaymentsButtonClicked);
            RegisterEvent("CompensationDetailPageTracker.simulatorButtonClicked",
                (Action<CompensationDetailViewModel>) HandleSimulatorButtonClicked);
            RegisterEvent("CompensationDetailPageTracker.uploadButtonClicked",
                (Action<CompensationDetailViewModel>) HandleUploadButtonClicked);
            RegisterEvent("CompensationDetailPageTracker.webSiteButtonClicked",
                (Action<CompensationDetailViewModel>) HandleWebSiteButtonClicked);
            RegisterEvent("CompensationDetailPageTracker.remainingHelpButtonClicked",
                (Action<CompensationDetailViewModel>) HandleRemainingHelpButtonClicked);
            RegisterEvent("CompensationDetailPageTracker.reportAnIssueClicked",
                (Action<CompensationDetailViewModel>) HandleReportAnIssueClicked);
            RegisterEvent("CompensationDetailPageTracker.setOriginConsentClickedKey",
                (Action<CompensationDetailViewModel>) HandleSetOriginConsentClicked);

            // Gives _exitEvent an instance before any handler can write to it.
            Reset();
        }

        /// <summary>
        /// Clears everything one visit gathered; replacing the event instance also discards any
        /// attributes and exit action set earlier.
        /// </summary>
        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
            _hasUseExpendOrCollapseAllocationRequest = false;
            _hasUseExpendOrCollapseCompensation = false;
            _hasUseRemainingHelpButton = false;
            _hasSetOriginConsent = false;
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Exits from any other screen are ignored, so this configurer never sends its event
            // for unrelated navigation.
            if (e.Info.ScreenName != INDEMNISATION_DETAILS && e.Info.ScreenName != INDEMNISATION_NON_CONNECTE) return;

            // When SourceScreenName is none of these three, both expanded-state attributes are
            // overwritten with N/A, even if LoadExitEvent already filled them. For example,
            // leaving via Back after arriving from another screen still reports Indemnisation as
            // N/A.
            if (e.Info.SourceScreenName != "Authentification Brasabex" &&
                e.Info.SourceScreenName != "Accueil connecté" &&
                e.Info.SourceScreenName != "Accueil déconnecté")
            {
                _exitEvent["Demande d'allocations"] = "N/A";
                _exitEvent["Indemnisation"] = "N/A";
            }

            // The event is sent even if no button handler ran, and then it carries only what was
            // set here. Calling Reset afterwards keeps a later exit from sending the same data
            // again.
            TagExitEvent(_exitEvent, e.Info.DestScreenName, null);
            Reset();
        }

        public void
            HandlePageLaunched(PeViewModelBase vm)
        {
            // Resetting on launch as well as on exit keeps flags from a visit that ended without a
            // matching exit from carrying over into this one.
            Reset();
            if (vm.IsLoggedIn)
            {
                FollowAnalytics.TagScreen(INDEMNISATION_DETAILS);
            }
            else
            {
                FollowAnalytics.TagScreen(INDEMNISATION_NON_CONNECTE);
            }
        }

        public void HandleGoBack(CompensationDetailViewModel vm)
        {
            LoadExitEvent(vm, "Back");
        }

        public void HandleAllocationRequestExpandCollapseButtonClicked(CompensationDetailViewModel vm)
        {
            // Only marks that the button was used; LoadExitEvent and
            // GetAllocationRequestExpendedStatus read the flag later.
            _hasUseExpendOrCollapseAllocationRequest = true;
        }

        public void HandleCompensationExpandCollapseButtonClicked(CompensationDetailViewModel vm)
        {
            _hasUseExpendOrCollapseCompensation = true;
        }

        public void HandleRemainingHelpButtonClicked(CompensationDetailViewModel vm)
        {
            _hasUseRemainingHelpButton = true;
        }

        public void HandleAllDebtsButtonClicked(CompensationDetailViewModel vm)
        {
            LoadExitEvent(vm, "Voir trop-perçus tout");
        }

        public void HandleDebtsDetailButtonClicked(CompensationDetailViewModel vm)
        {
            LoadExitEvent(vm, "Voir trop-perçus détail");
        }

        public void HandleLoginButtonClicked(CompensationDetailViewModel vm)
        {
            LoadExitEvent(vm, "Me connecter");
        }

        public void HandlePaymentsButtonClicked(CompensationDetailViewModel vm)
        {
            LoadExitEvent(vm, "Voir historique paiements");
        }

        public void HandleSimulatorButtonClicked(CompensationDetailViewModel vm)
        {
            LoadExitEvent(vm, "Simuler droits");
        }

        public void HandleUploadButtonClicked(CompensationDetailViewModel vm)
        {
            LoadExitEvent(vm, "Upload DAL");
        }

        public void HandleWebSiteButtonClicked(CompensationDetailViewModel vm)
        {
            LoadExitEvent(vm, "Authentification PE Web");
        }

        public void HandleReportAnIssueClicked(CompensationDetailViewModel vm)
        {
            LoadExitEvent(vm, "Signaler un problème");
        }

        public void HandleSetOriginConsentClicked(CompensationDetailViewModel vm)
        {
            _hasSetOriginConsent = true;
        }

        /// <summary>
        /// Replaces the value with N/A when loading ended in error, so values derived from failed
        /// loading are not reported. A null LoadingContext counts as no error, and the value passes
        /// through unchanged.
        /// </summary>
        private object CheckLoadingStatusAndValidateValue(object data, CompensationDetailViewModel vm)
        {
            if (vm.LoadingContext != null &&
                vm.LoadingContext.CurrentLoadingState == LoadingState.ERROR)
            {
                return "N/A";
            }

            return data;
        }

        /// <summary>
        /// Fills _exitEvent from the current flags and view model at the moment a leaving action is
        /// clicked. A later click overwrites the same keys, so the last action before exit wins.
        /// Every attribute goes through SetValue, so a logged-out user gets N/A (or -1 for the debt
        /// count) whatever is computed.
        /// </summary>
        private void LoadExitEvent(CompensationDetailViewModel vm, string outputAction)
        {
            _exitEvent.ExitAction = outputAction;

            // True when either section's expand/collapse button was clicked. This value skips the
            // error check, so it is still reported when loading failed.
            SetValue(vm, "A utilisé plié/déplié", _hasUseExpendOrCollapseAllocationRequest ||
                                                         _hasUseExpendOrCollapseCompensation);
            string allocationRequestExpendedStatus = GetAllocationRequestExpendedStatus(vm);
            SetValue(vm, "Demande d'allocations",
                CheckLoadingStatusAndValidateValue(allocationRequestExpendedStatus, vm));

            string allocationRequestStatus = GetAllocationRequestStatus(vm);
            SetValue(vm, "Demande d'allocations état",
                CheckLoadingStatusAndValidateValue(allocationRequestStatus, vm));

            string isDegressive = GetIsAllocationRequestDegressive(vm);
            SetValue(vm, "Dégressivité", CheckLoadingStatusAndValidateValue(isDegressive, vm));

            string compensationStatus = GetCompensationExpendedStatus(vm);
            SetValue(vm, "Indemnisation",
                CheckLoadingStatusAndValidateValue(compensationStatus, vm));

            string compensationStatusText = GetCompensationStatus(vm);
            SetValue(vm, "Indemnisation état",
                CheckLoadingStatusAndValidateValue(compensationStatusText, vm));

            // Stores the boolean flag itself rather than Oui/Non text. It becomes N/A when loading
            // failed or the user is logged out.
            SetValue(vm, "Reliquat a cliqué aide",
                CheckLoadingStatusAndValidateValue(_hasUseRemainingHelpButton, vm));

            int showedDebtsCount = GetShowedCount(vm);
            // Uses -1 instead of N/A as the logged-out default. In the error state GetShowedCount
            // already yields -1, so both cases give the same value.
            SetValue(vm, "Trop-perçus nombre affichés ", showedDebtsCount, -1);

            // Reported as Oui/Non without going through CheckLoadingStatusAndValidateValue,
            // because this attribute is the error state itself.
            var hasLoadingErrors = vm.LoadingContext != null &&
                                   vm.LoadingContext.CurrentLoadingState == LoadingState.ERROR
                ? "Oui"
                : "Non";
            SetValue(vm, "Est en erreur", hasLoadingErrors);

            string dalStatus = GetConsentStatus(vm);
            SetValue(vm, "Statut reexamen DAL", CheckLoadingStatusAndValidateValue(dalStatus, vm));

            string originConsentValue = GetHasSetOriginConsentValue(vm);
            SetValue(vm, "A cliqué sur Réexaminer mes droits",
                CheckLoadingStatusAndValidateValue(originConsentValue, vm));
        }

        /// <summary>
        /// Returns -1 in the error state, 0 when the debts list is null, and otherwise the list's
        /// count; for example, three loaded debts give 3. DebtsSummaryVm must be non-null when this
        /// is reached.
        /// </summary>
        private int GetShowedCount(CompensationDetailViewModel vm)
        {
            if (vm.LoadingContext != null &&
                vm.LoadingContext.CurrentLoadingState == LoadingState.ERROR)
            {
                return -1;
            }

            return vm.DebtsSummaryVm.Debts?.Count ?? 0;
        }

        /// <summary>
        /// The menu item that opened the page takes precedence over clicks. If its type is
        /// ALLOCATION_REQUEST, the section is reported as already expanded whatever the flag says.
        /// </summary>
        private string GetAllocationRequestExpendedStatus(CompensationDetailViewModel vm)
        {
            var expended = NOT_EXPENDED;
            switch (vm.MenuItemStatus.Type)
            {
                case CompensationMenuItemStatusType.ALLOCATION_REQUEST:
                    expended = ALREADY_EXPENDED;
                    break;
                default:
                    if (_hasUseExpendOrCollapseAllocationRequest)
                    {
                        expended = EXPENDED;
                    }

                    break;
            }

            return expended;
        }

        /// <summary>
        /// Maps each allocation request status to its reported label; any value not listed falls to
        /// the default and gives N/A.
        /// </summary>
        private static string GetAllocationRequestStatus(CompensationDetailViewModel vm)
        {
            string allocationRequestStatus;
            switch (vm.AllocationRequestStatus)
            {
                case Model.AllocationRequest.AllocationRequestStatus.NOT_DISPLAY:
                    allocationRequestStatus = "Aucune information";
                    break;
                case Model.AllocationRequest.AllocationRequestStatus.WAIT:
                    allocationRequestStatus = "En attente";
                    break;
                case Model.AllocationRequest.AllocationRequestStatus.PROCESS:
                    allocationRequestStatus = "En cours de traitement";
                    break;
                case Model.AllocationRequest.AllocationRequestStatus.WAIT_ATTACHEMENT:
                    allocationRequestStatus = "En attente de PC";
                    break;
                case Model.AllocationRequest.AllocationRequestStatus.RECOVERY_ATTACHEMENT:
                    allocationRequestStatus = "En relance de PC";
                    break;
                case Model.AllocationRequest.AllocationRequestStatus.DONE:
                    allocationRequestStatus = "Traitée";
                    break;
                case Model.AllocationRequest.AllocationRequestStatus.DONE_TEMPORARILY:
                    allocationRequestStatus = "Traitée avec décision provisoire";
                    break;
                case Model.AllocationRequest.AllocationRequestStatus.WITHOUT_RESULT:
                    allocationRequestStatus = "Sans suite";
                    break;
                case Model.AllocationRequest.AllocationRequestStatus.NOT_APPLICABLE:
                    allocationRequestStatus = "Sans objet";
                    break;
                case Model.AllocationRequest.AllocationRequestStatus.SERVICE_NOT_OPEN:
                    allocationRequestStatus = "Service indisponible";
                    break;
                case Model.AllocationRequest.AllocationRequestStatus.SERVICE_UNAVAILABLE:
                    allocationRequestStatus = "Connexion impossible";
                    break;
                default:
                    allocationRequestStatus = "N/A";
                    break;
            }

            return allocationRequestStatus;
        }

        /// <summary>
        /// Three-way result from a nullable bool: null gives N/A, false gives Non, true gives Oui.
        /// AllocationRequestVm must be non-null here.
        /// </summary>
        private static string GetIsAllocationRequestDegressive(CompensationDetailViewModel vm)
        {
            if (vm.AllocationRequestVm.IsDegressiveCompensation.HasValue)
            {
                if (!vm.AllocationRequestVm.IsDegressiveCompensation.Value)
                {
                    return "Non";
                }

                return "Oui";
            }

            return "N/A";
        }

        /// <summary>
        /// Same precedence as GetAllocationRequestExpendedStatus, but keyed on COMPENSATION and the
        /// compensation flag.
        /// </summary>
        private string GetCompensationExpendedStatus(CompensationDetailViewModel vm)
        {
            var expended = NOT_EXPENDED;
            switch (vm.MenuItemStatus.Type)
            {
                case CompensationMenuItemStatusType.COMPENSATION:
                    expended = ALREADY_EXPENDED;
                    break;
                default:
                    if (_hasUseExpendOrCollapseCompensation)
                    {
                        expended = EXPENDED;
                    }

                    break;
            }

            return expended;
        }

        /// <summary>
        /// Maps compensation status to its reported label; unlisted values give N/A.
        /// </summary>
        private static string GetCompensationStatus(CompensationDetailViewModel vm)
        {
            string compensationStatus;
            switch (vm.CompensationStatus)
            {
                case Model.Compensation.CompensationStatus.NO_INFORMATIONS:
                    compensationStatus = "Aucune information";
                    break;
                case Model.Compensation.CompensationStatus.REMAINING:
                    compensationStatus = "Reliquat";
                    break;
                case Model.Compensation.CompensationStatus.SENT:
                    compensationStatus = "Envoyée";
                    break;
                case Model.Compensation.CompensationStatus.SUSPENDED:
                    compensationStatus = "Suspendue";
                    break;
                case Model.Compensation.CompensationStatus.SERVICE_NOT_OPEN:
                    compensationStatus = "Service indisponible";
                    break;
                case Model.Compensation.CompensationStatus.SERVICE_UNAVAILABLE:
                    compensationStatus = "Connexion impossible";
                    break;
                default:
                    compensationStatus = "N/A";
                    break;
            }

            return compensationStatus;
        }

        /// <summary>
        /// Unlisted consent statuses give N/A.
        /// </summary>
        private static string GetConsentStatus(CompensationDetailViewModel vm)
        {
            string dalStatus;
            switch (vm.AllocationRequestVm.ConsentStatus)
            {
                case Model.AllocationRequest.EndOfRightsShowbizWorkerConsentStatus.ACCEPTED:
                    dalStatus = "accordé";
                    break;
                case Model.AllocationRequest.EndOfRightsShowbizWorkerConsentStatus.ASKED:
                    dalStatus = "demandé";
                    break;
                case Model.AllocationRequest.EndOfRightsShowbizWorkerConsentStatus.PROCESSED:
                    dalStatus = "traité";
                    break;
                default:
                    dalStatus = "N/A";
                    break;
            }

            return dalStatus;
        }

        /// <summary>
        /// A click on the consent button during this visit takes priority and gives Oui. Otherwise
        /// the result is Non only when ConsentStatus is ASKED, and N/A in every other case.
        /// </summary>
        private string GetHasSetOriginConsentValue(CompensationDetailViewModel vm)
        {
            string customerDefinedConsent;
            if (_hasSetOriginConsent)
            {
                customerDefinedConsent = "Oui";
            }
            else if (vm.AllocationRequestVm.ConsentStatus ==
                     Model.AllocationRequest.EndOfRightsShowbizWorkerConsentStatus.ASKED)
            {
                customerDefinedConsent = "Non";
            }
            else
            {
                customerDefinedConsent = "N/A";
            }

            return customerDefinedConsent;
        }

        /// <summary>
        /// Every attribute set through this overload is reported as N/A for a logged-out user.
        /// </summary>
        private void SetValue(PeViewModelBase vm, string key, object objectValue)
        {
            SetValue(vm, key, objectValue, "N/A");
        }

        private void SetValue(PeViewModelBase vm, string key, object objectValue, object defaultValue)
        {
            // IsLoggedIn is read at each call, so the attribute reflects the login state when the
            // action was clicked, not when the page launched.
            _exitEvent[key] = vm.IsLoggedIn ? objectValue : defaultValue;
        }
    }
}
