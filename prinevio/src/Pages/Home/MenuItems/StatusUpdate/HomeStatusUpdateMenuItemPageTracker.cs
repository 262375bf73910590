/*
 * Sends two analytics events for the status update home menu item. Each method passes the view
 * model to the analytics proxy under its own fixed, public event key.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Home.MenuItems.StatusUpdate
{
    public class HomeStatusUpdateMenuItemPageTracker : IHomeStatusUpdateMenuItemPageTracker
    {
        public const string StatusUpdateDisabledPopupShowedKey = "HomeStatusUpdateMenuItemPageTracker.statusUpdateDisabledPopupShowed";
        public const string WebSiteButtonClickedKey = "HomeStatusUpdateMenuItemPageTracker.webSiteButtonClicked";

        private readonly IAnalyticsProxy _proxy;

        public HomeStatusUpdateMenuItemPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// The event is sent under the fixed key constant, with the view model as the event data.
        /// </summary>
        public virtual void StatusUpdateDisabledPopupShowed(IHomeStatusUpdateMenuItemViewModel vm) => _proxy.Event(StatusUpdateDisabledPopupShowedKey, vm);
        public virtual void WebSiteButtonClicked(IHomeStatusUpdateMenuItemViewModel vm) => _proxy.Event(WebSiteButtonClickedKey, vm);
    }
}
