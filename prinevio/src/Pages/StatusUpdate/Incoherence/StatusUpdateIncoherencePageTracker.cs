/*
 * Sends the incoherence screen's user actions to an analytics proxy, one method per action, with
 * the view model as payload under a fixed key. Page launch goes out as a screen view, while edit,
 * confirm and back go out as events.
 */
using prinevio.Sources.Utils;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.Incoherence
{
    public class StatusUpdateIncoherencePageTracker
    {
        /// <summary>
        /// Each key starts with the class name, which keeps these keys apart from other trackers'
        /// keys.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateIncoherencePageTracker.pageLaunched";
        public const string EditButtonClickedKey = "StatusUpdateIncoherencePageTracker.editButtonClicked";
        public const string ConfirmButtonClickedKey = "StatusUpdateIncoherencePageTracker.confirmButtonClicked";
        public const string GoBackKey = "StatusUpdateIncoherencePageTracker.goBack";

        private readonly IAnalyticsProxy _proxy;

        public StatusUpdateIncoherencePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }


        public virtual void PageLaunched(StatusUpdateIncoherenceViewModel vm)
        {
            // Screen, not Event, is used only here, so the launch counts as a page view.
            _proxy.Screen(PageLaunchedKey, vm);
        }


        public virtual void EditButtonClicked(StatusUpdateIncoherenceViewModel vm)
        {
            _proxy.Event(EditButtonClickedKey, vm);
        }

        public virtual void GoBackClicked(StatusUpdateIncoherenceViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }

        public virtual void ConfirmButtonClicked(StatusUpdateIncoherenceViewModel vm)
        {
            _proxy.Event(ConfirmButtonClickedKey, vm);
        }
    }
}
