/*
 * Tracks the upload context-loading screen for Follow analytics. Launching the page creates a new
 * exit event and tags the screen. The back and report-an-issue clicks set its exit action. On
 * leaving, the handler adds whether loading ended in error, tags the event with the destination
 * screen, and resets it. The click and exit handlers rely on pageLaunched having run first.
 * Initialize does not call Reset, so launch is the only place that creates _exitEvent before them.
 */
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Upload.ContextLoading;
using prinevio.Sources.Pages.Component.Loading;
using NormeZo.DI;

namespace prinevio.Sources.Analytics.Upload.ContextLoading
{
    public class FollowUploadContextLoadingAnalyticsConfigurer : BaseFollowAnalyticsConfigurer<UploadContextLoadingViewModel>
    {
        public const string SCREEN_NAME = "Upload Chargement Contexte";
        /// <summary>
        /// Same text as SCREEN_NAME, so the exit check matches the screen tagged at launch.
        /// </summary>
        public const string EVT_ON_LEAVING = "Upload Chargement Contexte";

        private FollowAnalyticsEvent _exitEvent;

        public FollowUploadContextLoadingAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        public override void Initialize()
        {
            base.Initialize();

            RegisterScreen("UploadContextLoadingPageTracker.pageLaunched", HandlePageLaunched);
            RegisterEvent("UploadContextLoadingPageTracker.goBackClicked", HandleGoBackClicked);
            RegisterEvent("UploadContextLoadingPageTracker.reportAnIssueClicked", HandleReportAnIssueClicked);
        }

        private void Reset()
        {
            _exitEvent = new FollowAnalyticsEvent(EVT_ON_LEAVING);
        }

        public override void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
            if (e.Info.ScreenName == EVT_ON_LEAVING)
            {
                // Reads the view model from the container rather than from a handler argument,
                // because the exit notification carries none.
                var viewModel = DependencyResolver.Current.Resolve<UploadContextLoadingViewModel>();
                if (viewModel != null)
                {
                    // "Oui" only when LoadingContext is set and its state is ERROR; a null context
                    // gives "Non". If no view model resolves, the attribute is left out entirely.
                    _exitEvent["Est en erreur"] = viewModel.LoadingContext != null && viewModel.LoadingContext.CurrentLoadingState == LoadingState.ERROR ? "Oui" : "Non";
                }

                TagExitEvent(_exitEvent, e.Info.DestScreenName);
                Reset();
            }
        }

        public void HandlePageLaunched(UploadContextLoadingViewModel vm)
        {
            // Reset comes before the screen tag, so each visit starts with an event that has no
            // exit action.
            Reset();
            FollowAnalytics.TagScreen(SCREEN_NAME);
        }

        public void HandleGoBackClicked(UploadContextLoadingViewModel vm)
        {
            _exitEvent.ExitAction = "Back";
        }

        public void HandleReportAnIssueClicked(UploadContextLoadingViewModel vm)
        {
            _exitEvent.ExitAction = "Signaler un problème";
        }
    }
}
