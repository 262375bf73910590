using prinevio.Sources.Model.EnrichedActualization.Data;
using NormeZo.Utils.Converters;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities
{
    /// <summary>
    /// Converts an activity type code both ways.
    /// </summary>
    public interface IActivityTypeAssembler : ITwoWayConverter<string, MyActivitiesType>
    {
    }
}
