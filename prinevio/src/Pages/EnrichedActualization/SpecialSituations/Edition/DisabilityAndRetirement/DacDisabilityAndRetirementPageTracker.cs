/*
 * Reports a screen view to analytics when the disability-and-retirement editing page opens. It
 * sends a fixed key together with the view model instance that the page passes in.
 */
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.DisabilityAndRetirement
{
    public class DacDisabilityAndRetirementPageTracker : IDacDisabilityAndRetirementPageTracker
    {
        /// <summary>
        /// Screen name sent with every page-launch report.
        /// </summary>
        public const string PageLaunchedKey = "DacDisabilityAndRetirementPageTracker.pageLaunched";

        private readonly IAnalyticsProxy _proxy;

        public DacDisabilityAndRetirementPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(IDacDisabilityAndRetirementViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }
    }
}
