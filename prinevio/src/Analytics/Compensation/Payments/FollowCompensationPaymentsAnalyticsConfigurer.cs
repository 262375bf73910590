/*
 * Records a FollowAnalytics exit event for the compensation payment history screen. Initialize
 * registers five handlers and creates a fresh event. Reset seeds the help-button attribute with
 * "Non", so the attribute is present even if the help button is never used. Back and
 * report-an-issue set the exit action, then fill the payment count and error flag from the view
 * model. The help button flips the help attribute, and the popup link sets the attestations exit
 * action. On exit from this screen, the event is tagged with the destination and replaced by a new
 * one.
 */
using System.Diagnostics.CodeAnalysis;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.Compensation.Payments;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Compensation.Payments
{
    [ExcludeFromCodeCoverage]
    public class FollowCompensationPaymentsAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<CompensationPaymentsViewModel>
    {
        public const string INDEMNISATION_PAYMENTS = "Historique de paiement";
        public const string EVT_ON_LEAVING = "Historique paiements";
        public const string EXIT_ACTION_ATTESTATIONS = "Accéder aux attestations";
        public const string EXIT_ACTION_REPORT_AN_ISSUE = "Signaler un problème";
        public const string EVENT_HAS_USED_HELP_BUTTON = "A cliqué sur Aide taux";
        public const string EVENT_HISTORIC_SIZE = "Nombre de paiements";
        public const string EVENT_IS_IN_ERROR = "Est en erreur";

        private FollowAnalyticsEvent _exitEvent;
        public FollowCompensationPaymentsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            RegisterScreen(CompensationPaymentsPageTracker.PageLaunchedKey, HandlePageLaunched);
            RegisterEvent(CompensationPaymentsPageTracker.GoBackButtonClickedKey, HandleGoBack);
            RegisterEvent(CompensationPaymentsPageTracker.ReportAnIssueClickedKey, HandleReportAnIssue);
            RegisterEvent(CompensationPaymentsPageTracker.TaxRateHelpButtonClickedKey, HandleHelpButtonClicked);
            // Literal key; it must match the string the page tracker sends.
            RegisterEvent("CompensationPaymentsPageTracker.popupNavigateToAttestation", HandleNavigatedToAttestationsPageFromHelpPopup);
            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
            // Default value; HandleHelpButtonClicked switches it to "Oui".
            _exitEvent[EVENT_HAS_USED_HELP_BUTTON] = "Non";
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Only exits whose source screen equals INDEMNISATION_PAYMENTS are tagged.
            if (e.Info.ScreenName != INDEMNISATION_PAYMENTS) return;

            TagExitEvent(_exitEvent, e.Info.DestScreenName);
            Reset();
        }

        public void HandlePageLaunched(CompensationPaymentsViewModel vm)
        {
            // Resetting at launch discards anything left from an earlier visit that did not pass
            // through HandleScreenExiting.
            Reset();
            FollowAnalytics.TagScreen(INDEMNISATION_PAYMENTS);
        }

        public void HandleReportAnIssue(CompensationPaymentsViewModel vm)
        {
            _exitEvent.ExitAction = EXIT_ACTION_REPORT_AN_ISSUE;
            LoadExitEventWithDeclaration(vm);
        }

        public void HandleGoBack(CompensationPaymentsViewModel vm)
        {
            _exitEvent.ExitAction = "Back";
            LoadExitEventWithDeclaration(vm);
        }
        
        public void HandleHelpButtonClicked(CompensationPaymentsViewModel vm)
        {
            _exitEvent[EVENT_HAS_USED_HELP_BUTTON] = "Oui";
        }

        public void HandleNavigatedToAttestationsPageFromHelpPopup(CompensationPaymentsViewModel vm)
        {
            // Sets only the exit action. The payment count and error flag are not filled on this
            // path, so they keep whatever was set earlier in the visit, if anything.
            _exitEvent.ExitAction = EXIT_ACTION_ATTESTATIONS;
        }

        public void LoadExitEventWithDeclaration(CompensationPaymentsViewModel vm)
        {
            // An ERROR loading state reports -1 payments and "Oui". A null LoadingContext or any
            // other state reports the list size: for example, 3 loaded payments give 3 and "Non",
            // and a null Payments list gives 0.
            if (vm.LoadingContext != null && vm.LoadingContext.CurrentLoadingState == LoadingState.ERROR)
            {
                _exitEvent[EVENT_HISTORIC_SIZE] = -1;
                _exitEvent[EVENT_IS_IN_ERROR] = "Oui";
            }
            else
            {
                _exitEvent[EVENT_HISTORIC_SIZE] = vm.Payments?.Count ?? 0;
                _exitEvent[EVENT_IS_IN_ERROR] = "Non";
            }
        }
    }
}
