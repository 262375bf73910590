/*
 * Builds one FollowAnalytics exit event for each visit to the upload introduction screen. A page
 * launch starts a fresh event and tags the screen. The Next, Cancel and back handlers record how
 * the user is leaving, plus context data from the view model. When navigation leaves this screen,
 * HandleScreenExiting sends the event with the destination screen name and starts a new one. The
 * inherited _exitEvent is the only state the handlers share.
 */
using prinevio.Sources.Pages.Upload.Introduction;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Upload.Introduction
{
    public class FollowUploadIntroductionAnalyticsConfigurer : FollowUploadBaseFollowAnalyticsAnalyticsConfigurer<UploadIntroductionViewModel>
    {
        public const string JUSTIFICATIF_ENVOIE_INFORMATION = "Upload Informations";
        /// <summary>
        /// Serves both as the tagged screen name and as the name HandleScreenExiting matches, so an
        /// exit is only reported for a screen tagged with this text.
        /// </summary>
        public const string EVT_ON_LEAVING = "Upload Informations";

        public FollowUploadIntroductionAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(
            followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            FollowAnalytics.RegisterScreen<UploadIntroductionViewModel>(
                UploadIntroductionPageTracker.PageLaunchedKey, HandlePageLaunched
            );
            FollowAnalytics.RegisterEvent<UploadIntroductionViewModel>(
                UploadIntroductionPageTracker.GoBackKey, HandleGoBack
            );
            FollowAnalytics.RegisterEvent<UploadIntroductionViewModel>(
                UploadIntroductionPageTracker.NextButtonClickedKey, HandleNextButtonClicked
            );
            FollowAnalytics.RegisterEvent<UploadIntroductionViewModel>(
                UploadIntroductionPageTracker.CancelButtonClickedKey, HandleCancelButtonClicked
            );
            
            // Creates the event up front so that a button handler arriving before any page launch
            // has an event to write into.
            Reset();
        }
        
        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
        }

        public void HandlePageLaunched(UploadIntroductionViewModel vm)
        {
            // Discards anything recorded on an earlier visit that never reached an exit.
            Reset();

            FollowAnalytics.TagScreen(EVT_ON_LEAVING);
        }

        public void HandleNextButtonClicked(UploadIntroductionViewModel vm)
        {
            LoadExitEvent(vm, "Continuer");
        }

        public void HandleCancelButtonClicked(UploadIntroductionViewModel vm)
        {
            LoadExitEvent(vm, "Annuler");
        }
        
        public void HandleGoBack(UploadIntroductionViewModel vm)
        {
            LoadExitEvent(vm, "Back");
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            
            if (e.Info.ScreenName == EVT_ON_LEAVING)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        private void LoadExitEvent(UploadIntroductionViewModel vm, string outputAction)
        {
            // Overwritten on each call, so if Next and then back fire before leaving, the event
            // reports Back.
            _exitEvent.ExitAction = outputAction;
            BaseLoadExitEvent(vm.ConversionData?.ContextData);
        }
    }
}
