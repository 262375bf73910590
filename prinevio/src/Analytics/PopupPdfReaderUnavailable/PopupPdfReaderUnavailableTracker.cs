using SeldeTo.Analytics;

namespace prinevio.Sources.Analytics.PopupPdfReaderUnavailable
{
    /// <summary>
    /// Analytics tracker for the pop up PDF reader unavailable.
    /// </summary>
    public class PopupPdfReaderUnavailableTracker
    {
        /// <summary>Key for the dismissal of this pop up.</summary>
        public const string OkDismissKey = "PopupPdfReaderUnavailableTracker.OkDismiss";

        /// <summary>Key for the go to store action in this pop up.</summary>
        public const string GoToStoreKey = "PopupPdfReaderUnavailableTracker.GoToStore";

        /// <summary>The analytics proxy.</summary>
        private readonly IAnalyticsProxy _proxy;

        /// <summary>Constructor of the PopupPdfReaderUnavailableTracker</summary>
        /// <param name="proxy">Analytics proxy</param>
        public PopupPdfReaderUnavailableTracker(IAnalyticsProxy proxy)
        {
            // Events are sent through this proxy; the Follow Analytics and AT Internet configurers
            // each map the keys below.
            _proxy = proxy;
        }

        /// <summary>Tracks the "dismissal" action in this pop up.</summary>
        public virtual void Dismiss()
        {
            // Sent with no payload; configurers add the page and action themselves.
            _proxy.Event(OkDismissKey);
        }

        /// <summary>Tracks the "go to store" action in this pop up.</summary>
        public virtual void GoToStore()
        {
            // Same key as GoToStoreKey, which both configurers listen for.
            _proxy.Event(GoToStoreKey);
        }
    }
}
