/*
 * Builds and sends one analytics exit event for the attachment step of the status update
 * confirmation. Initialize registers handlers for the questions page launch, this page's launch
 * and its four buttons, then creates a fresh event. The questions page handler remembers whether
 * the user is making a first entry or a modification. Each button handler stores an exit action
 * label and the last selected tab on the shared _exitEvent. When the screen named
 * CONFIRMATION_JUSTIFICATIF_ACTU is left, HandleScreenExiting adds the remembered state, tags the
 * event with the destination screen and starts a new one.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.StatusUpdate;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Commons;
using prinevio.Sources.Pages.StatusUpdate.Questions;

namespace prinevio.Sources.Analytics.StatusUpdate.Confirmation.Attachment
{
    public class FollowStatusUpdateConfirmationAttachmentAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<StatusUpdateConfirmationAttachmentViewModel>
    {
        public const string CONFIRMATION_JUSTIFICATIF_ACTU = "Actualisation 4/4 Justificatifs";
        public const string EVT_ON_LEAVING = "Actualisation 4/4 Justificatifs";

        /// <summary>
        /// Collects attributes between page launch and screen exit. Reset replaces it after each
        /// tag, so attributes from one visit are not sent with the next.
        /// </summary>
        private FollowAnalyticsEvent _exitEvent;
        /// <summary>
        /// Set when the questions page launches, earlier in the flow. It stays null if that page
        /// has not launched since this configurer was created.
        /// </summary>
        private string _statusUpdateState;

        public FollowStatusUpdateConfirmationAttachmentAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            FollowAnalytics.RegisterScreen<StatusUpdateQuestionsViewModel>(
                "StatusUpdateQuestionsPageTracker.pageLaunched", HandleOnStatusUpdateStart);
            FollowAnalytics.RegisterScreen<IStatusUpdateConfirmationAttachmentViewModel>(
                "StatusUpdateConfirmationAttachmentPageTracker.pageLaunched", HandlePageLaunched);
            FollowAnalytics.RegisterEvent<IStatusUpdateConfirmationAttachmentViewModel>(
                "StatusUpdateConfirmationAttachmentPageTracker.doneButtonClicked", HandleDoneButtonClicked);
            FollowAnalytics.RegisterEvent<IStatusUpdateConfirmationAttachmentViewModel>(
				"StatusUpdateConfirmationAttachmentPageTracker.goBack", HandleGoBack);
			FollowAnalytics.RegisterEvent<IStatusUpdateConfirmationAttachmentViewModel>(
				"StatusUpdateConfirmationAttachmentPageTracker.uploadLaterButtonClicked", HandleUploadLater);
			FollowAnalytics.RegisterEvent<IStatusUpdateConfirmationAttachmentViewModel>(
				"StatusUpdateConfirmationAttachmentPageTracker.uploadNowButtonClicked", HandleGoToUpload);

            // Called last so _exitEvent is not null before any button handler writes to it.
            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(CONFIRMATION_JUSTIFICATIF_ACTU);
        }
        
        public void HandleOnStatusUpdateStart(StatusUpdateViewModelBase vm)
        {
            // Example: IsUpdateAvailable true gives "modification", and false gives
            // "premiereSaisie".
            _statusUpdateState = vm.IsUpdateAvailable ? "modification" : "premiereSaisie";
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Only exits from this screen are tagged. Exits from other screens leave the event
            // untouched.
            if (e.Info.ScreenName == CONFIRMATION_JUSTIFICATIF_ACTU)
            {
                _exitEvent["EtatActu"] = _statusUpdateState;

                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        public void HandlePageLaunched(IStatusUpdateConfirmationAttachmentViewModel vm)
        {
            Reset();
            FollowAnalytics.TagScreen(CONFIRMATION_JUSTIFICATIF_ACTU);
        }

        public void HandleDoneButtonClicked(IStatusUpdateConfirmationAttachmentViewModel vm)
		{
			// Each button overwrites ExitAction, so if several fire before the exit, the last one
			// is the one reported.
			_exitEvent.ExitAction = "Terminer";

            LoadExitEventWithDeclaration(vm);
		}

		public void HandleUploadLater(IStatusUpdateConfirmationAttachmentViewModel vm)
		{
			_exitEvent.ExitAction = "Plus tard";

            LoadExitEventWithDeclaration(vm);
		}

        public void HandleGoToUpload(IStatusUpdateConfirmationAttachmentViewModel vm)
        {
            _exitEvent.ExitAction = "Maintenant";

            LoadExitEventWithDeclaration(vm);
        }

        public void HandleGoBack(IStatusUpdateConfirmationAttachmentViewModel vm)
        {
            _exitEvent.ExitAction = "Back";

            LoadExitEventWithDeclaration(vm);
        }

        private void LoadExitEventWithDeclaration(IStatusUpdateConfirmationAttachmentViewModel vm)
        {
			// Any tab other than APP is reported as "Par courrier".
			_exitEvent["Dernier onglet"] =  vm.LastTab == StatusUpdateJustificatoryTab.APP ? "Via l'application" : "Par courrier";
        }
    }
}
