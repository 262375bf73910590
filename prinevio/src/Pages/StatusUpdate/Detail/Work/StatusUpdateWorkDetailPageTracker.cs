using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Detail.Work
{
    /// <summary>
    /// Sends analytics for this page; each method passes the view model with the fixed key, so
    /// renaming a key changes what the analytics records.
    /// </summary>
    public class StatusUpdateWorkDetailPageTracker
    {
        /// <summary>
        /// Name of key for the page launched event.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateWorkDetailPageTracker.pageLaunched";
        
        /// <summary>
        /// Name of key for the button help click event.
        /// </summary>
        public const string HelpButtonClickedKey = "StatusUpdateWorkDetailPageTracker.helpButtonClicked";

        /// <summary>
        /// Name of key for the cancel click event.
        /// </summary>
        public const string CancelClickedKey = "StatusUpdateWorkDetailPageTracker.cancelClicked";

        /// <summary>
        /// Name of key for the go back click event.
        /// </summary>
        public const string GoBackKey = "StatusUpdateWorkDetailPageTracker.goBack";

        /// <summary>
        /// Name of key for the next page click event.
        /// </summary>
        public const string GoToNextPageKey = "StatusUpdateWorkDetailPageTracker.goToNextPage";

        private readonly IAnalyticsProxy _proxy;

        /// <summary>
        /// Base constructor.
        /// </summary>
        public StatusUpdateWorkDetailPageTracker(IAnalyticsProxy proxy)
        {
            // The proxy is stored as given; every tracking method depends on it being set.
            _proxy = proxy;
        }

        /// <summary>
        /// Track the event PageLaunchedKey.
        /// </summary>
        /// <param name="vm">A StatusUpdateWorkDetailViewModel</param>
        public virtual void PageLaunched(StatusUpdateWorkDetailViewModel vm)
        {
            // Page launch goes through Screen rather than Event, so it is recorded as a screen
            // view and not as a tap.
            _proxy.Screen(PageLaunchedKey, vm);
        }

        /// <summary>
        /// Track the event HelpButtonClickedKey.
        /// </summary>
        /// <param name="vm">A StatusUpdateWorkDetailViewModel</param>
        public virtual void HelpButtonClicked(StatusUpdateWorkDetailViewModel vm)
        {
            _proxy.Event(HelpButtonClickedKey, vm);
        }

        /// <summary>
        /// Track the event <see cref="CancelClickedKey"/>.
        /// </summary>
        public virtual void CancelClicked(StatusUpdateWorkDetailViewModel vm)
        {
            _proxy.Event(CancelClickedKey, vm);
        }

        /// <summary>
        /// Track the event <see cref="GoBackKey"/>.
        /// </summary>
        public virtual void GoBackClicked(StatusUpdateWorkDetailViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        /// <summary>
        /// Track the event <see cref="GoToNextPageKey"/>
        /// </summary>
        public virtual void GoToNextPage(StatusUpdateWorkDetailViewModel vm)
        {
            // Called before the base submit runs, so the tap is recorded even if the submit later
            // fails.
            _proxy.Event(GoToNextPageKey, vm);
        }
    }
}
