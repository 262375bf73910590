using System;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities
{
    /// <summary>
    /// Preloaded activity factory.
    /// </summary>
    public class PreloadedActivityFactory : IPreloadedActivityFactory
    {
        /// <summary>
        /// Create specified id, originalActivity and activity.
        /// </summary>
        /// <returns>The create.</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="originalActivity">Original activity.</param>
        /// <param name="activity">Activity.</param>
        public IPreloadedActivity Create(string id, bool isContested, bool isComplete, bool? isDeclarationPriorToHiring, DateTime startingDateContract, ActivityPeriod.IActivityPeriodAnswerDetail originalActivity, ActivityPeriod.IActivityPeriodAnswerDetail activity)
        {
            // The original and working activities are stored as given, without copying. Callers
            // who need them independent must pass separate instances.
            return new PreloadedActivity(
                id,
                isContested,
                isComplete,
                isDeclarationPriorToHiring,
                startingDateContract,
                originalActivity,
                activity);
        }
    }
}
