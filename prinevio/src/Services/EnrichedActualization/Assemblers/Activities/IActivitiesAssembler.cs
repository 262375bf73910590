/*
 * Builds the activities transfer object from the my-activities statement and the user, in the
 * model-to-DTO direction only.
 */
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Services.EnrichedActualization.Dto.Activities;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities
{
    public interface IActivitiesAssembler
    {
        ActivitiesDto From(IMyActivitiesStatement data, IDacUser user);
    }
}
