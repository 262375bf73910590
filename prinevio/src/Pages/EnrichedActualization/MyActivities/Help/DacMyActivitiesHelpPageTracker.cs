/*
 * Sends analytics for the activities help page through an injected IAnalyticsProxy: a screen hit
 * carrying the view model and declaration when the page launches, and a bare event when a help
 * section expands. Both methods are virtual and the keys are public constants.
 */
using prinevio.Sources.Model.EnrichedActualization.Declaration;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Help
{
    public class DacMyActivitiesHelpPageTracker : IDacMyActivitiesHelpPageTracker
    {
        public const string PageLaunchedKey        = "DacMyActivitiesHelpPageTracker.pageLaunched";
        public const string HelpViewExpandedKey    = "DacMyActivitiesHelpPageTracker.helpViewExpanded";

        private readonly IAnalyticsProxy _proxy;
        
        public DacMyActivitiesHelpPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(IDacMyActivitiesHelpViewModel viewModel, IEnrichedActualizationDeclaration declaration)
        {
            _proxy.Screen(PageLaunchedKey, viewModel, declaration);
        }

        public virtual void HelpViewExpanded()
        {
            _proxy.Event(HelpViewExpandedKey);
        }
    }
}
