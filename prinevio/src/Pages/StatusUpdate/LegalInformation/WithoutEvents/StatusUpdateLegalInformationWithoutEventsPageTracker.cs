using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.LegalInformation.WithoutEvents
{
    /// <summary>
    /// Analytics tracker for <see cref="StatusUpdateLegalInformationWithoutEventsPage"/>.
    /// </summary>
    public class StatusUpdateLegalInformationWithoutEventsPageTracker
    {
        /// <summary>
        /// "Website button clicked" analytics event key.
        /// </summary>
        public const string WebsiteButtonClickedKey = "StatusUpdateLegalInformationWithoutEventsPageTracker.websiteButtonClicked";

        /// <summary>
        /// Analytics reporting service.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        /// <summary>
        /// Constructor of <see cref="StatusUpdateLegalInformationWithoutEventsPageTracker"/>.
        /// </summary>
        /// <param name="proxy">Analytics reporting service.</param>
        public StatusUpdateLegalInformationWithoutEventsPageTracker(IAnalyticsProxy proxy)
        {
            // The proxy is stored as given; a null proxy fails only later, when an event is sent.
            _proxy = proxy;
        }


        /// <summary>
        /// Launch WebsiteButtonClicked request.
        /// </summary>
        public virtual void WebsiteButtonClicked(StatusUpdateLegalInformationWithoutEventsViewModel vm)
        {
            // The whole view model goes with the event under the shared key, so renaming the key
            // breaks any configurer registered for it.
            _proxy.Event(WebsiteButtonClickedKey, vm);
        }
    }
}
