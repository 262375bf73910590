/*
 * Builds one exit event for the status-update document-type page. It works like the DAL page, but
 * adds a help flag, more attributes, and a website button counted as an exit. Launching the page
 * resets the event and the flag and tags the screen. Button handlers fill the action and the
 * selections. On exit from this screen, the help flag is written, the event is sent, and the state
 * is reset.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Upload.DocumentTypeSelection.StatusUpdateAndStatusChange;
using System;

namespace prinevio.Sources.Analytics.Upload.DocumentTypeSelection.StatusUpdateAndStatusChange
{
    public class FollowUploadStatusUpdateAndChangeDocTypeAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<UploadStatusUpdateAndChangeDocTypeViewModel>
    {
        public const string JUSTIFICATIF_ENVOIE_CONTEXTE = "Upload Nature document Actualisation";
        public const string EVT_ON_LEAVING = JUSTIFICATIF_ENVOIE_CONTEXTE;

        private FollowAnalyticsEvent _exitEvent;
        /// <summary>
        /// This flag is set by a help click at any time during the visit and is read only at exit.
        /// </summary>
        private bool _helpClicked;

        public FollowUploadStatusUpdateAndChangeDocTypeAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            RegisterScreen("UploadStatusUpdateAndChangeDocTypePageTracker.pageLaunched", HandlePageLaunched);

            RegisterEvent("UploadStatusUpdateAndChangeDocTypePageTracker.cancelButtonClicked", HandleCancelButtonClicked);
            RegisterEvent("UploadStatusUpdateAndChangeDocTypePageTracker.goBackClicked", HandleGoBackClicked);
            RegisterEvent("UploadStatusUpdateAndChangeDocTypePageTracker.nextButtonClicked", HandleNextButtonClicked);

            // These keys must match the tracker's notification names character for character, or
            // the handlers never fire.
            RegisterEvent("UploadStatusUpdateAndChangeDocTypePageTracker.webSiteButtonClciked", HandleWebSiteButtonClicked);
            RegisterEvent("UploadStatusUpdateAndChangeDocTypePageTracker.helpClciked", HandleHelpClicked);
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(JUSTIFICATIF_ENVOIE_CONTEXTE);
            _helpClicked = false;
        }

        public void HandlePageLaunched(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            Reset();

            FollowAnalytics.TagScreen(JUSTIFICATIF_ENVOIE_CONTEXTE);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            if (e.Info.ScreenName == JUSTIFICATIF_ENVOIE_CONTEXTE)
            {
                // The flag is written at exit rather than in LoadExitEvent, so a help click made
                // after a button press still counts.
                _exitEvent["A consulté l'aide"] = _helpClicked ? "Oui" : "Non";

                TagExitEvent(_exitEvent, e.Info.DestScreenName);

                Reset();
            }
        }

        public void HandleCancelButtonClicked(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            LoadExitEvent(vm, "Annuler");
        }

        public void HandleGoBackClicked(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            LoadExitEvent(vm, "Back");
        }

        public void HandleNextButtonClicked(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            LoadExitEvent(vm, "Poursuivre");
        }

        public void HandleWebSiteButtonClicked(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            // The website button counts as an exit action, with "Contexte PE Web" as the action.
            LoadExitEvent(vm, "Contexte PE Web");
        }

        public void HandleHelpClicked(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            _helpClicked = true;
        }

        private void LoadExitEvent(UploadStatusUpdateAndChangeDocTypeViewModel vm, string outputAction)
        {
            _exitEvent.ExitAction = outputAction;

            _exitEvent["Contexte"] = "Actualisation";
            // A missing or blank situation or document-type label becomes "N/A"; otherwise the
            // label is copied as is.
            _exitEvent["Situation"] = string.IsNullOrWhiteSpace(vm.Situation?.Value?.Label) ? "N/A" : vm.Situation.Value.Label;
            _exitEvent["Type document"] = string.IsNullOrWhiteSpace(vm.DocumentType?.Value?.Label) ? "N/A" : vm.DocumentType.Value.Label;
            _exitEvent["A rempli Employeur"] = GetHasFilledEmployer(vm);
            _exitEvent["A rempli Mois salaire"] = GetHasFilledSalaryMonth(vm);// indique si l'utilisateur a sélectionné un mois pour son bulletin de paie.
        }

        /// <summary>
        /// Returns one of three values: "N/A" when the document type has no employer, "Oui" when
        /// the employer is not blank, and "Non" otherwise. For example, an employer of "   " gives
        /// "Non".
        /// </summary>
        private string GetHasFilledEmployer(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            if (!vm.IsDocumentTypeWithEmployer)
                return "N/A";

            if (!string.IsNullOrWhiteSpace(vm.Employer?.Value))
                return "Oui";
            else
                return "Non";
        }

        /// <summary>
        /// Works like the employer check, but is gated on IsDocumentTypeWithMonth and reads
        /// SalaryMonth.
        /// </summary>
        private string GetHasFilledSalaryMonth(UploadStatusUpdateAndChangeDocTypeViewModel vm)
        {
            if (!vm.IsDocumentTypeWithMonth)
                return "N/A";

            if (!string.IsNullOrWhiteSpace(vm.SalaryMonth?.Value))
                return "Oui";
            else
                return "Non";
        }
    }
}
