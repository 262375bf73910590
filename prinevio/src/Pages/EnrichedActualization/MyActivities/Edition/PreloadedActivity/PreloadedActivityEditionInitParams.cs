/*
 * Carries the two inputs a preloaded-activity edition page starts from: the statement question and
 * the preloaded activity, both settable interface references with no validation.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Edition.PreloadedActivity
{
    public class PreloadedActivityEditionInitParams
    {
        public IMyActivitiesStatement              Question               { get; set; }
        public IPreloadedActivity                  PreloadedActivity      { get; set; }
    }
}
