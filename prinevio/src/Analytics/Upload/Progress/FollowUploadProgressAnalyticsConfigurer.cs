/*
 * Builds one FollowAnalytics exit event per visit to the upload transfer screen, which ends either
 * by a user action or by the transfer's own outcome. The page launch starts a fresh event and tags
 * the screen. The Next, Cancel, back, error and timeout handlers each record an exit action along
 * with context data from the view model. HandleScreenExiting sends the event with the destination
 * when navigation leaves this screen, then resets it.
 */
using prinevio.Sources.Pages.Upload.Progress;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Upload.Progress
{
    public class FollowUploadProgressAnalyticsConfigurer : FollowUploadBaseFollowAnalyticsAnalyticsConfigurer<UploadProgressViewModel>
    {
        public const string JUSTIFICATIF_ENVOIE_TRANSFERT = "Upload Génération document";
        public const string EVT_ON_LEAVING = "Upload Génération document";

        public FollowUploadProgressAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(
            followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            FollowAnalytics.RegisterScreen<UploadProgressViewModel>(
                UploadProgressPageTracker.PageLaunchedKey, HandlePageLaunched
            );
            FollowAnalytics.RegisterEvent<UploadProgressViewModel>(
                UploadProgressPageTracker.GoBackButtonClickedKey, HandleGoBackButtonClicked
            );
            FollowAnalytics.RegisterEvent<UploadProgressViewModel>(
                UploadProgressPageTracker.NextButtonClickedKey, HandleNextButtonClicked
            );
            FollowAnalytics.RegisterEvent<UploadProgressViewModel>(
                UploadProgressPageTracker.CancelButtonClickedKey, HandleCancelButtonClicked
            );
            FollowAnalytics.RegisterEvent<UploadProgressViewModel>(
                UploadProgressPageTracker.ErrorReceivedKey, HandleErrorReceived
            );
            FollowAnalytics.RegisterEvent<UploadProgressViewModel>(
                UploadProgressPageTracker.TimeoutReceivedKey, HandleTimeoutReceived
            );
            // Creates the event before any handler can write into it.
            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
        }

        public void HandlePageLaunched(UploadProgressViewModel vm)
        {
            // Drops any action recorded on an earlier visit that did not reach an exit.
            Reset();

            FollowAnalytics.TagScreen(EVT_ON_LEAVING);
        }

        public void HandleNextButtonClicked(UploadProgressViewModel vm)
        {
            // Next is recorded with the action N/A rather than a button label.
            LoadExitEvent(vm, "N/A");
        }

        public void HandleCancelButtonClicked(UploadProgressViewModel vm)
        {
            LoadExitEvent(vm, "Annuler");
        }

        public void HandleErrorReceived(UploadProgressViewModel vm)
        {
            // Falls back to Erreur when ErrorStatus is null, empty or only whitespace, so an
            // ErrorStatus of two spaces gives Erreur; any other text is used as the action.
            var errorStatus = "Erreur";
            if (!string.IsNullOrWhiteSpace(vm.ErrorStatus)) errorStatus = vm.ErrorStatus;
            LoadExitEvent(vm, errorStatus);
        }

        public void HandleTimeoutReceived(UploadProgressViewModel vm)
        {
            LoadExitEvent(vm, "Timeout");
        }

        public void HandleGoBackButtonClicked(UploadProgressViewModel vm)
        {
            LoadExitEvent(vm, "Back");
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Only exits from the screen tagged at launch are reported, since the same constant
            // names both.
            if (e.Info.ScreenName == EVT_ON_LEAVING)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        private void LoadExitEvent(UploadProgressViewModel vm, string outputAction)
        {
            // Each call overwrites the action, so an error followed by back before leaving reports
            // Back.
            _exitEvent.ExitAction = outputAction;
            BaseLoadExitEvent(vm.ConversionData?.ContextData);
        }
    }
}
