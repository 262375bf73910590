/*
 * Tracks the upload context-selection screen for Follow analytics. Launching the page creates a
 * new exit event and tags the screen. Each of the four buttons stores its own label as the exit
 * action. When the exiting notification names this screen, the event is tagged with the
 * destination screen and then reset. Only the label is recorded; no view model data is added. The
 * click and exit handlers depend on launch having run, because Initialize does not create
 * _exitEvent.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Upload.ContextSelection;

namespace prinevio.Sources.Analytics.Upload.ContextSelection
{
    public class FollowUploadContextSelectionAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<UploadContextSelectionViewModel>
    {
        public const string JUSTIFICATIF_CHOIX_CONTEXTE = "Upload Choix Contexte";
        /// <summary>
        /// Same text as JUSTIFICATIF_CHOIX_CONTEXTE; this constant is used both to tag the screen
        /// at launch and to recognise it on exit.
        /// </summary>
        public const string EVT_ON_LEAVING = "Upload Choix Contexte";

        private FollowAnalyticsEvent _exitEvent;

        public FollowUploadContextSelectionAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            RegisterScreen("UploadContextSelectionPageTracker.pageLaunched", HandlePageLaunched);
            RegisterEvent("UploadContextSelectionPageTracker.cancelButtonClicked", HandleCancelButtonClicked);
            RegisterEvent("UploadContextSelectionPageTracker.goBackClicked", HandleGoBackClicked);
            RegisterEvent("UploadContextSelectionPageTracker.nextButtonClicked", HandleNextButtonClicked);
            // The key must match the notification name exactly as written for the handler to fire.
            RegisterEvent("UploadContextSelectionPageTracker.webSiteButtonClciked", HandleWebSiteButtonClciked);
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Exits from other screens leave the pending event untouched.
            if (e.Info.ScreenName == EVT_ON_LEAVING)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        public void HandlePageLaunched(UploadContextSelectionViewModel vm)
        {
            // A fresh event on every launch drops any label left from an earlier visit that never
            // reached the exit handler.
            Reset();
            FollowAnalytics.TagScreen(EVT_ON_LEAVING);
        }

        public void HandleCancelButtonClicked(UploadContextSelectionViewModel vm)
        {
            LoadExitEvent("Annuler");
        }

        public void HandleGoBackClicked(UploadContextSelectionViewModel vm)
        {
            LoadExitEvent("Back");
        }


        public void HandleNextButtonClicked(UploadContextSelectionViewModel vm)
        {
            LoadExitEvent("Poursuivre");
        }

        public void HandleWebSiteButtonClciked(UploadContextSelectionViewModel vm)
        {
            LoadExitEvent("Contexte PE Web");
        }

        /// <summary>
        /// Overwrites the previous label, so the last button clicked before leaving is the one
        /// reported.
        /// </summary>
        private void LoadExitEvent(string outputAction)
        {
            _exitEvent.ExitAction = outputAction;
        }
    }
}
