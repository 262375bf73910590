/*
 * Sends the attribute edition page's analytics through an injected proxy: the page launch goes out
 * as a screen view, and each cancel, validate, delete and go back click as an event. Every call
 * pairs a fixed key with the page's view model, and the methods are virtual so subclasses can
 * replace them.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.MyJobSearch.AttributeEdition
{
    public class DacMyJobSearchAttributePageTracker : IDacMyJobSearchAttributePageTracker
    {
        public const string PageLaunchedKey = "DacMyJobSearchAttributePageTracker.pageLaunched";
        public const string CancelClickedKey = "DacMyJobSearchAttributePageTracker.cancelClicked";
        public const string ValidateClickedKey = "DacMyJobSearchAttributePageTracker.validateClicked";
        public const string DeleteClickedKey = "DacMyJobSearchAttributePageTracker.deleteClicked";
        public const string GoBackClickedKey = "DacMyJobSearchAttributePageTracker.goBackClicked";

        /// <summary>
        /// Set once in the constructor and used by every tracking method.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public DacMyJobSearchAttributePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(IDacMyJobSearchAttributeViewModel vm)
        {
            // Screen rather than Event, so the launch is recorded as a page view, not a click.
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void CancelClicked(IDacMyJobSearchAttributeViewModel vm)
        {
            _proxy.Event(CancelClickedKey, vm);
        }

        public virtual void ValidateClicked(IDacMyJobSearchAttributeViewModel vm)
        {
            _proxy.Event(ValidateClickedKey, vm);
        }

        public virtual void DeleteClicked(IDacMyJobSearchAttributeViewModel vm)
        {
            _proxy.Event(DeleteClickedKey, vm);
        }

        public virtual void GoBackClicked(IDacMyJobSearchAttributeViewModel vm)
        {
            _proxy.Event(GoBackClickedKey, vm);
        }
    }
}
