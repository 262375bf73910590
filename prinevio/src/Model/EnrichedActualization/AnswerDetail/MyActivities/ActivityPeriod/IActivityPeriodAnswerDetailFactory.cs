/*
 * Builds activity period answer details in two ways: from explicit declaration period dates, or
 * from an existing base period. Both ways take the user, an optional parent statement that
 * defaults to null, and isPreloaded, which defaults to false.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod
{
    public interface IActivityPeriodAnswerDetailFactory
    {
        IActivityPeriodAnswerDetail Create(IDacUser user, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate, IMyActivitiesStatement parentStatement = null, bool isPreloaded = false);

        /// <summary>
        /// This overload takes no period dates; the only period source it receives is basePeriod.
        /// </summary>
        IActivityPeriodAnswerDetail Create(IDacUser user, IActivityPeriodAnswerDetail basePeriod, IMyActivitiesStatement parentStatement = null, bool isPreloaded = false);
    }
}
