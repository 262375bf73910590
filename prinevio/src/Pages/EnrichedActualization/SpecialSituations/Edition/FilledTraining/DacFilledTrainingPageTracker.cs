/*
 * Sends analytics for the filled-training page: a screen view when the page appears and an event
 * when the user goes back, each under its own fixed key.
 */
using prinevio.Sources.Model.EnrichedActualization.Statements.SpecialSituations;
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.EnrichedActualization.SpecialSituations.Edition.FilledTraining
{
    public class DacFilledTrainingPageTracker : IDacFilledTrainingPageTracker
    {
        public const string PageLaunchedKey = "DacFilledTrainingPageTracker.pageLaunched";
        public const string GoBackKey = "DacFilledTrainingPageTracker.goBack";

        private readonly IAnalyticsProxy _proxy;

        public DacFilledTrainingPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched()
        {
            _proxy.Screen(PageLaunchedKey);
        }

        /// <summary>
        /// Recorded with Event rather than Screen, unlike the launch report.
        /// </summary>
        public void GoBackClicked()
        {
            _proxy.Event(GoBackKey);
        }
    }
}
