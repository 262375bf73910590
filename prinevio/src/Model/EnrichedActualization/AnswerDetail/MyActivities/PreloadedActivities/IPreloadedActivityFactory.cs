/*
 * Create takes one argument per IPreloadedActivity property, in the same order as that interface
 * declares them.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities
{
    public interface IPreloadedActivityFactory
    {
        IPreloadedActivity Create(string id, bool isContested, bool isComplete, bool? isDeclarationPriorToHiring, DateTime startingDateContract, IActivityPeriodAnswerDetail originalActivity, IActivityPeriodAnswerDetail activity);
    }
}
