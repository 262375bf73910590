/*
 * Builds one FollowAnalytics exit event per visit to the upload summary screen. The page launch
 * tags the screen, the Valider, Modifier and back handlers set the exit action and pass context
 * data to the base class, and the preview button sets a flag. When navigation leaves this screen,
 * HandleScreenExiting adds whether the document was viewed, sends the event with the destination,
 * and resets both the event and the flag.
 */
using prinevio.Sources.Pages.Upload.Preview;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Upload.Preview
{
    public class FollowUploadPreviewAnalyticsConfigurer : FollowUploadBaseFollowAnalyticsAnalyticsConfigurer<UploadPreviewViewModel>
    {
        public const string JUSTIFICATIF_ENVOIE_RECAPITULATIF = "Upload Récapitulatif";
        public const string EVT_ON_LEAVING = "Upload Récapitulatif";

        /// <summary>
        /// Whether the preview button was pressed since the last reset; it is written to the event
        /// only at exit time.
        /// </summary>
        private bool _previewButtonClicked;
        public FollowUploadPreviewAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(
            followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();
            // The page launch handler takes no view model, while the button handlers are typed on
            // the IUploadPreviewViewModel interface.
            FollowAnalytics.RegisterScreen(
                UploadPreviewPageTracker.PageLaunchedKey, HandlePageLaunched
            );
            FollowAnalytics.RegisterEvent<IUploadPreviewViewModel>(
                UploadPreviewPageTracker.GoBackButtonClickedKey, HandleGoBackButtonClicked
            );
            FollowAnalytics.RegisterEvent<IUploadPreviewViewModel>(
                UploadPreviewPageTracker.NextButtonClickedKey, HandleNextButtonClicked
            );
            FollowAnalytics.RegisterEvent<IUploadPreviewViewModel>(
                UploadPreviewPageTracker.EditButtonClickedKey, HandleEditButtonClicked
            );
            FollowAnalytics.RegisterEvent(UploadPreviewPageTracker.PreviewButtonClickedKey, HandlePreviewButtonClicked);

            Reset();
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
            _previewButtonClicked = false;
        }

        /// <summary>
        /// Unlike the introduction and transfer screens, launch does not reset here, so state is
        /// cleared only by Initialize and after each exit.
        /// </summary>
        public void HandlePageLaunched()
        {
            FollowAnalytics.TagScreen(EVT_ON_LEAVING);
        }

        public void HandleNextButtonClicked(IUploadPreviewViewModel vm)
        {
            LoadExitEvent(vm,"Valider");
        }

        public void HandleEditButtonClicked(IUploadPreviewViewModel vm)
        {
            LoadExitEvent(vm,"Modifier");
        }
        
        public void HandleGoBackButtonClicked(IUploadPreviewViewModel vm)
        {
            LoadExitEvent(vm, "Back");
        }

        public void HandlePreviewButtonClicked()
        {
            _previewButtonClicked = true;
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            if (e.Info.ScreenName == EVT_ON_LEAVING)
            {
                _exitEvent["A visualisé le document"] = _previewButtonClicked ? "Oui" : "Non";

                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        /// <summary>
        /// The last of Valider, Modifier or Back before exit wins, since each call overwrites
        /// ExitAction.
        /// </summary>
        private void LoadExitEvent(IUploadPreviewViewModel vm, string outputAction)
        {
            _exitEvent.ExitAction = outputAction;
            BaseLoadExitEvent(vm.ConversionData?.ContextData);
        }
    }
}
