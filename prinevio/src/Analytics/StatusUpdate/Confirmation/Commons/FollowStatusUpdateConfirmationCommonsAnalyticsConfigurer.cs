/*
 * Tracks the common confirmation step of the status update and sends one analytics exit event per
 * visit. When the questions page launches, the code records whether the declaration is a first
 * entry or a modification. When this page launches, it tags the screen and starts a new event. The
 * Next, End and Back buttons store their exit label and whether supporting documents are required,
 * while the PDF button only raises a flag. On leaving the screen named CONFIRMATION_ACTU, the
 * state and the PDF flag are added, and the event is tagged with its destination and then
 * replaced.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons;
using prinevio.Sources.Pages.StatusUpdate.Questions;

namespace prinevio.Sources.Analytics.StatusUpdate.Confirmation.Commons
{
    public class FollowStatusUpdateConfirmationCommonsAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<StatusUpdateConfirmationCommonsViewModel>
    {
        public const string CONFIRMATION_ACTU = "Actualisation 4/4";
        public const string EVT_ON_LEAVING = "Actualisation 4/4";

        /// <summary>
        /// These two values are written to the "EtatActu" attribute, chosen by IsUpdateAvailable.
        /// </summary>
        const string PREMIERE_SAISIE = "premiereSaisie";
        const string MODIFICATION = "modification";

        private FollowAnalyticsEvent _exitEvent;
        /// <summary>
        /// Set only by the PDF button handler and read on exit as "Oui" or "Non". Reset replaces
        /// only _exitEvent.
        /// </summary>
        private bool _pdfButtonClicked;
        private string _statusUpdateState;

        public FollowStatusUpdateConfirmationCommonsAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            FollowAnalytics.RegisterScreen<StatusUpdateQuestionsViewModel>("StatusUpdateQuestionsPageTracker.pageLaunched", HandleOnStatusUpdateStart);
            FollowAnalytics.RegisterScreen<IStatusUpdateConfirmationCommonsViewModel>(
                "StatusUpdateConfirmationCommonsPageTracker.pageLaunched", HandlePageLaunched);
            FollowAnalytics.RegisterEvent<IStatusUpdateConfirmationCommonsViewModel>(
                "StatusUpdateConfirmationCommonsPageTracker.pdfButtonClicked", HandlePdfButtonClicked);
            FollowAnalytics.RegisterEvent<IStatusUpdateConfirmationCommonsViewModel>(
                "StatusUpdateConfirmationCommonsPageTracker.goBack", HandleGoBack);
            FollowAnalytics.RegisterEvent<IStatusUpdateConfirmationCommonsViewModel>(
					"StatusUpdateConfirmationCommonsPageTracker.nextButtonClicked", HandleNext);
            FollowAnalytics.RegisterEvent<IStatusUpdateConfirmationCommonsViewModel>(
					"StatusUpdateConfirmationCommonsPageTracker.endButtonClicked", HandleEnd);

            // Creates the first event so button handlers have one to write to even before a page
            // launch.
            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(CONFIRMATION_ACTU);
        }

        public void HandleOnStatusUpdateStart(StatusUpdateViewModelBase vm)
        {
            _statusUpdateState = vm.IsUpdateAvailable ? MODIFICATION : PREMIERE_SAISIE;
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            if (e.Info.ScreenName == CONFIRMATION_ACTU)
            {
                _exitEvent["EtatActu"] = _statusUpdateState;
                // Example: if the recap download was tapped at any point, the attribute is "Oui".
                _exitEvent["A cliqué sur Telecharger le récap"] = _pdfButtonClicked ? "Oui" : "Non";

                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        public void HandlePageLaunched(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            Reset();

            FollowAnalytics.TagScreen(CONFIRMATION_ACTU);
        }

        public void HandlePdfButtonClicked(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            _pdfButtonClicked = true;
        }

        public void HandleNext(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            // Each handler overwrites ExitAction, so the last button handled before the exit
            // decides the reported action.
            _exitEvent.ExitAction = "Suivant";

            LoadExitEventWithDeclaration(vm);
        }

        public void HandleEnd(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            _exitEvent.ExitAction = "Terminer";

            LoadExitEventWithDeclaration(vm);
        }

        public void HandleGoBack(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            _exitEvent.ExitAction = "Back";

            LoadExitEventWithDeclaration(vm);
        }

        private void LoadExitEventWithDeclaration(IStatusUpdateConfirmationCommonsViewModel vm)
        {
            // Recorded with every exit button, so the event shows whether documents were required
            // at the moment of leaving.
            _exitEvent["Doit fournir justificatifs"] = vm.HasJustificatory ? "Oui" : "Non";
        }
    }
}
