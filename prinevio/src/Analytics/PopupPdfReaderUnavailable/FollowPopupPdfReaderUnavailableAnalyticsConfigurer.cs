using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.PopupPdfReaderUnavailable
{
    /// <summary>
    /// Follow Analytics configurer for the pop up PDF Lecture error page.
    /// </summary>
    public class FollowPopupPdfReaderUnavailableAnalyticsConfigurer : BaseFollowAnalyticsConfigurer
    {
        /// <summary>
        /// Public so other code can refer to the same event name.
        /// </summary>
        public const string EVT_ON_ACTION = "Incitation Téléchargement Lecteur PDF";

        /// <summary>Creates an analytics configurer of the pop up PDF reader unavailable.</summary>
        public FollowPopupPdfReaderUnavailableAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : base(followAnalytics)
        {
        }

        /// <summary>
        /// base.Initialize must run first; the two handlers below are then registered for the
        /// pop-up's tracker keys.
        /// </summary>
        public override void Initialize()
        {
            // Required initialization
            base.Initialize();

            // Keys are shared with PopupPdfReaderUnavailableTracker, so renaming one side stops
            // the events from being recorded.
            FollowAnalytics.RegisterEvent(PopupPdfReaderUnavailableTracker.OkDismissKey, HandleActionOk);
            FollowAnalytics.RegisterEvent(PopupPdfReaderUnavailableTracker.GoToStoreKey, HandleActionGoToStore);
        }

        private void TagAction(string action)
        {
            var analyticsEvent = new FollowAnalyticsEvent(EVT_ON_ACTION);
            // Records which screen showed the pop-up, taken from the facade's current navigation
            // info at tagging time.
            analyticsEvent["Page"] = FollowAnalytics.CurrentNavigationInfo.SourceScreenName;
            analyticsEvent["Action"] = action;

            FollowAnalytics.TagEvent(analyticsEvent);
        }

        /// <summary>Treats the dismiss action by the user.</summary>
        public virtual void HandleActionOk()
        {
            // Action labels are sent as they stand and appear as such in Follow Analytics.
            TagAction("OK");
        }

        /// <summary>Treats the user action of going to the store.</summary>
        public virtual void HandleActionGoToStore()
        {
            TagAction("Télécharger");
        }
    }
}
