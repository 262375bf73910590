/*
 * Collects what the user did on the declaration consultation screen and sends it as one analytics
 * exit event. Initialize binds the page launch and seven event keys to handlers; the launch resets
 * state and tags the screen. Exit buttons set an action label and copy view model details onto
 * _exitEvent: whether periods were viewed, whether the summary PDF was opened, whether loading
 * failed, and the update status. Opening the summary only sets _summaryOpened, which those
 * handlers read later. When the screen named CONSULTATION_ACTU is left, the event is tagged with
 * its destination and state is reset.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.User.Enum;
using prinevio.Sources.Pages.Component.Loading;
using prinevio.Sources.Pages.StatusUpdate.Consultation;

namespace prinevio.Sources.Analytics.StatusUpdate.Consultation
{
    public class FollowStatusUpdateConsultationAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<StatusUpdateConsultationViewModel>
    {
        public const string CONSULTATION_ACTU = "Actualisation Déclaration";
        public const string EVT_ON_LEAVING = "Actualisation Déclaration";

        private FollowAnalyticsEvent _exitEvent;
        /// <summary>
        /// Set by the summary PDF handler and cleared by Reset. It reaches the event only if an
        /// exit button handler runs afterwards.
        /// </summary>
        private bool _summaryOpened;

        public FollowStatusUpdateConsultationAnalyticsConfigurer() { }

        public FollowStatusUpdateConsultationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics) { }

        public override void Initialize()
        {
            base.Initialize();
            RegisterScreen("StatusUpdateConsultationPageTracker.pageLaunched", HandlePageLaunched);
            RegisterEvent("StatusUpdateConsultationPageTracker.editClicked", HandleEdit);
            RegisterEvent("StatusUpdateConsultationPageTracker.continueClicked", HandleContinue);
            RegisterEvent("StatusUpdateConsultationPageTracker.reportAnIssueClicked", HandleReportAnIssue);
            RegisterEvent("StatusUpdateConsultationPageTracker.openSummaryPdfClicked", HandleOpenSummaryPdf);
            RegisterEvent("StatusUpdateConsultationPageTracker.goBackBottomButtonClicked", HandleGoBackBottom);
            RegisterEvent("StatusUpdateConsultationPageTracker.goBack", HandleGoBack);
            RegisterEvent("StatusUpdateConsultationPageTracker.goToAttachmentButtonClicked", HandleGoToAttachment);

            // Ensures _exitEvent exists before any handler writes to it.
            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(CONSULTATION_ACTU);
            _summaryOpened = false;
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            if (e.Info.ScreenName == CONSULTATION_ACTU)
            {
                // ExitAction and the declaration attributes are present only if an exit button
                // handler ran during this visit. Otherwise the event carries just its name.
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        public void HandlePageLaunched(StatusUpdateConsultationViewModel vm)
        {
            Reset();
            FollowAnalytics.TagScreen(CONSULTATION_ACTU);
        }

        public void HandleEdit(StatusUpdateConsultationViewModel vm)
        {
            _exitEvent.ExitAction = "Modifier";
            LoadExitEventWithDeclaration(vm);
        }

        public void HandleGoBack(StatusUpdateConsultationViewModel vm)
        {
            _exitEvent.ExitAction = "Back";
            LoadExitEventWithDeclaration(vm);
        }

        public void HandleGoBackBottom(StatusUpdateConsultationViewModel vm)
        {
            _exitEvent.ExitAction = "Retour";
            LoadExitEventWithDeclaration(vm);
        }

        public void HandleGoToAttachment(StatusUpdateConsultationViewModel vm)
        {
            _exitEvent.ExitAction = "Consulter";
            LoadExitEventWithDeclaration(vm);
        }

        public void HandleContinue(StatusUpdateConsultationViewModel vm)
        {
            _exitEvent.ExitAction = "Poursuivre";
            LoadExitEventWithDeclaration(vm);
        }

        public void HandleReportAnIssue(StatusUpdateConsultationViewModel vm)
        {
            _exitEvent.ExitAction = "Signaler un problème";
            LoadExitEventWithDeclaration(vm);
        }

        public void HandleOpenSummaryPdf(StatusUpdateConsultationViewModel vm)
        {
            // Sets only the flag. The value reaches the event when a later button calls
            // LoadExitEventWithDeclaration, so opening the PDF after pressing a button is not
            // reflected.
            _summaryOpened = true;
        }

        private void LoadExitEventWithDeclaration(StatusUpdateConsultationViewModel vm)
        {
            _exitEvent["A consulté périodes"] = GetHasShowedISPeriod(vm);
            _exitEvent["A consulté récapitulatif"] = GetHasOpenedSummary(vm);
            // A null LoadingContext counts as no error and gives "Non".
            _exitEvent["Est en erreur"] = vm.LoadingContext != null && vm.LoadingContext.CurrentLoadingState == LoadingState.ERROR ? "Oui" : "Non";

            // Stays empty for any state other than UPDATE, PROCESS or DONE, such as UNKNOW, and
            // then StatutActu is left off the event.
            var statusUpdateState = string.Empty;
            if (vm.StatusUpdateState == StatusUpdateState.UPDATE)
            {
                statusUpdateState = "Mise à jour possible";
            }
            else if (vm.StatusUpdateState == StatusUpdateState.PROCESS)
            {
                statusUpdateState = "Traitement en cours";
            }
            else if (vm.StatusUpdateState == StatusUpdateState.DONE)
            {
                statusUpdateState = "Faite";
            }

            if (!string.IsNullOrWhiteSpace(statusUpdateState))
            {
                _exitEvent["StatutActu"] = statusUpdateState;
            }
        }

        private string GetHasShowedISPeriod(StatusUpdateConsultationViewModel vm)
        {
            // Example: with the feature disabled the result is "N/A" whatever HasShowedISPeriod
            // holds; enabled and viewed gives "Oui".
            if (vm.HasShowISPeriodEnabled)
            {
                return vm.HasShowedISPeriod ? "Oui" : "Non";
            }

            return "N/A";
        }

        private string GetHasOpenedSummary(StatusUpdateConsultationViewModel vm)
        {
            // With an UNKNOW state the summary is reported as "N/A", even if _summaryOpened is
            // true.
            if (vm.StatusUpdateState == StatusUpdateState.UNKNOW)
            {
                return "N/A";
            }

            return _summaryOpened ? "Oui" : "Non";
        }
    }
}
