/*
 * Records how the user leaves the upload confirmation screen. Initialize registers the screen name
 * and three click handlers, then creates the first exit event. Each handler stores an exit label
 * and passes the view model's conversion context data to the base loader. When the screen-exiting
 * notification arrives for this screen, the pending event is tagged with the destination screen
 * and replaced. Nothing therefore carries over to the next visit. Reset has to run in Initialize
 * before any click handler writes to _exitEvent.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Upload.Confirmation;

namespace prinevio.Sources.Analytics.Upload.Confirmation
{
    public class FollowUploadConfirmationAnalyticsConfigurer : FollowUploadBaseFollowAnalyticsAnalyticsConfigurer<UploadConfirmationViewModel>
    {
        /// <summary>
        /// Used both as the registered screen name and, in HandleScreenExiting, as the name that
        /// identifies this screen.
        /// </summary>
        public const string JUSTIFICATIF_ENVOI_CONFIRMATION = "Upload Confirmation";
        public const string EVT_ON_LEAVING = "Upload Confirmation";

        public FollowUploadConfirmationAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            FollowAnalytics.RegisterScreen("UploadConfirmationPageTracker.pageLaunched", JUSTIFICATIF_ENVOI_CONFIRMATION);
            FollowAnalytics.RegisterEvent<IUploadConfirmationViewModel>("UploadConfirmationPageTracker.newSentButtonClicked", HandleNewSentButtonClicked);
            FollowAnalytics.RegisterEvent<IUploadConfirmationViewModel>("UploadConfirmationPageTracker.goBack", HandleGoBack);
            FollowAnalytics.RegisterEvent<IUploadConfirmationViewModel>("UploadConfirmationPageTracker.endButtonClicked", HandleDone);

            // Creates the event that the click handlers fill; without it the first click would
            // find no event.
            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(JUSTIFICATIF_ENVOI_CONFIRMATION);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            // Exits from any other screen are ignored, so a label set here waits until this screen
            // is really left.
            if (e.Info.ScreenName == JUSTIFICATIF_ENVOI_CONFIRMATION)
            {
                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                // Starts a new event after tagging, so the next visit's exit action and data begin
                // empty.
                Reset();
            }
        }
        
        public void HandleDone(IUploadConfirmationViewModel vm)
        {
            LoadExitEvent(vm, "Terminer");
        }
        
        public void HandleNewSentButtonClicked(IUploadConfirmationViewModel vm)
        {
            LoadExitEvent(vm, "Nouvel Envoi");
        }

        public void HandleGoBack(IUploadConfirmationViewModel vm)
        {
            LoadExitEvent(vm, "Back");
        }
        
        /// <summary>
        /// The last button clicked before the screen exits decides the label, since each call
        /// overwrites ExitAction.
        /// </summary>
        private void LoadExitEvent(IUploadConfirmationViewModel vm, string outputAction) {
            _exitEvent.ExitAction = outputAction;
            // If ConversionData is null, the null-conditional passes null to the base loader
            // instead of throwing.
            BaseLoadExitEvent(vm.ConversionData?.ContextData);
        }
        
    }
}
