/*
 * Converts an activity period in both directions between its transfer object and its answer detail
 * model, and the user is needed in both directions.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Services.EnrichedActualization.Dto.Activities;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities
{
    public interface IActivityPeriodAnswerDetailAssembler
    {
        /// <summary>
        /// Reading from a DTO also takes the declaration period start and end dates, plus an
        /// isPreloaded flag that defaults to false.
        /// </summary>
        IActivityPeriodAnswerDetail To(ActivityDto dto, IDacUser user,
            DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate, bool isPreloaded = false);
        ActivityDto From(IActivityPeriodAnswerDetail period, IDacUser user);
    }
}
