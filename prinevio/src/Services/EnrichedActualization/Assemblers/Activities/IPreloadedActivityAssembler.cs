/*
 * Converts a preloaded activity in both directions between its transfer object and its model, and
 * each direction takes the user.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Services.EnrichedActualization.Dto.Activities;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities
{
    public interface IPreloadedActivityAssembler
    {
        /// <summary>
        /// Reading from a DTO also needs the declaration period start and end dates, while writing
        /// back to a DTO does not.
        /// </summary>
        IPreloadedActivity To(PreloadedActivityDto dto, IDacUser user, DateTime declarationPeriodStartDate,
            DateTime declarationPeriodEndDate);

        PreloadedActivityDto From(IPreloadedActivity preloadedActivity, IDacUser user);
    }
}
