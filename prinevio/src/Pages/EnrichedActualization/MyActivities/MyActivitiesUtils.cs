/*
 * Helpers giving a user's activity cap and a statement's activity count across its two answer
 * lists.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities
{
    public static class MyActivitiesUtils
    {
        /// <summary>
        /// Entertainment workers are capped at 30, all other users at 100.
        /// </summary>
        public static int MaxAllowedActivities(IDacUser user) => user.IsEntertainmentWorker ? 30 : 100;

        public static int ActivitiesCount(IMyActivitiesStatement statement)
        {
            int activityPeriodsCount = statement.AnswerDetail.Count;
            int ecartNegociesCount = statement.SecondaryAnswerDetail.Count;
            // Both lists count equally, so 3 periods plus 2 secondary entries give 5.
            return activityPeriodsCount + ecartNegociesCount;
        }
    }
}
