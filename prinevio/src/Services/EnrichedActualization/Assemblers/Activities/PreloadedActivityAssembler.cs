/*
 * Converts preloaded activity DTOs to model objects and back. To builds both the original and the
 * current activity periods with the period assembler, passing true as its last argument. When the
 * original is not marked COMPLETE, both periods are validated and their messages cleared before
 * everything goes to the factory. From maps back only the current activity, with the id and the
 * contested flag, copies the hiring-related fields onto the nested activity DTO and turns a
 * default contract start date back into null.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using prinevio.Sources.Services.EnrichedActualization.Dto.Activities;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities
{
    public class PreloadedActivityAssembler : IPreloadedActivityAssembler
    {
        private readonly IActivityPeriodAnswerDetailAssembler _activityPeriodAnswerDetailAssembler;
        private readonly IPreloadedActivityFactory _preloadedActivityFactory;

        public PreloadedActivityAssembler(IActivityPeriodAnswerDetailAssembler activityPeriodAnswerDetailAssembler, IPreloadedActivityFactory preloadedActivityFactory)
        {
            _activityPeriodAnswerDetailAssembler = activityPeriodAnswerDetailAssembler;
            _preloadedActivityFactory = preloadedActivityFactory;
        }

        public IPreloadedActivity To(PreloadedActivityDto dto, IDacUser user, DateTime declarationPeriodStartDate, DateTime declarationPeriodEndDate)
        {
            // Only the DTO itself is null-checked; its OriginalActivity and Activity are
            // dereferenced below and must be present.
            if (dto == null)
                return null;

            var originalActivity = _activityPeriodAnswerDetailAssembler.To(dto.OriginalActivity, user, declarationPeriodStartDate, declarationPeriodEndDate, true);
            var activity = _activityPeriodAnswerDetailAssembler.To(dto.Activity, user, declarationPeriodStartDate, declarationPeriodEndDate, true);

            // Completeness is decided from the original activity's preloaded state alone, not from
            // the current activity.
            bool isPreloadedActivityComplete = dto.OriginalActivity.PreloadedState == PreloadedState.COMPLETE;
            if (!isPreloadedActivityComplete)
            {
                // Each period is validated and its error messages cleared right away, so the
                // returned periods carry no messages from this pass.
                originalActivity.Validate();
                originalActivity.ClearAllErrorMessages();

                activity.Validate();
                activity.ClearAllErrorMessages();
            }
            // A missing contract start date becomes default(DateTime) here; From turns that value
            // back into null.
            return _preloadedActivityFactory.Create(dto.Id, dto.IsContested, isPreloadedActivityComplete, dto.Activity.IsDeclarationPriorToHiring, dto.Activity.StartingDateContract.GetValueOrDefault(), originalActivity, activity);
        }

        public PreloadedActivityDto From(IPreloadedActivity preloadedActivity, IDacUser user)
        {
            if (preloadedActivity == null)
                return null;

            // The returned DTO has no OriginalActivity; only the current activity, the id and the
            // contested flag are mapped back.
            var dto = new PreloadedActivityDto
            {
                Id = preloadedActivity.Id,
                Activity = _activityPeriodAnswerDetailAssembler.From(preloadedActivity.Activity, user),
                IsContested = preloadedActivity.IsContested
            };
            dto.Activity.IsDeclarationPriorToHiring = preloadedActivity.IsDeclarationPriorToHiring;
            dto.Activity.StartingDateContract = preloadedActivity.StartingDateContract;
            // Reverses the GetValueOrDefault in To: a contract start date that was null on the way
            // in and became default(DateTime) goes back out as null.
            if (dto.Activity.StartingDateContract == default(DateTime))
                dto.Activity.StartingDateContract = null;
            return dto;
        }
    }

}
