/*
 * Converts in both directions between the service's activity-type codes and the MyActivitiesType
 * enum. Any unrecognised code, including null, maps to UNKNOW. Enum values other than EMPLOYED and
 * SELFEMPLOYED map back to null, so UNKNOW does not return the code it came from.
 */
using NormeZo.Utils.Converters;
using prinevio.Sources.Model.EnrichedActualization.Data;

namespace prinevio.Sources.Services.EnrichedActualization.Assemblers.Activities
{
    public class ActivityTypeAssembler : AbstractTwoWayConverter<string, MyActivitiesType>, IActivityTypeAssembler
    {
        /// <summary>
        /// The string switch is exact and case-sensitive, so these values must match the service's
        /// codes character for character; for example "salarie" gives UNKNOW.
        /// </summary>
        internal const string EMPLOYED_ACTIVITY_TYPE = "SALARIE";
        internal const string SELF_EMPLOYED_ACTIVITY_TYPE = "NON_SALARIE";

        public override MyActivitiesType To(string source)
        {
            switch (source)
            {
                case EMPLOYED_ACTIVITY_TYPE:
                    return MyActivitiesType.EMPLOYED;
                case SELF_EMPLOYED_ACTIVITY_TYPE:
                    return MyActivitiesType.SELFEMPLOYED;
                default:
                    return MyActivitiesType.UNKNOW;
            }
        }

        public override string From(MyActivitiesType source)
        {
            switch (source)
            {
                case MyActivitiesType.EMPLOYED:
                    return EMPLOYED_ACTIVITY_TYPE;
                case MyActivitiesType.SELFEMPLOYED:
                    return SELF_EMPLOYED_ACTIVITY_TYPE;
                default:
                    // UNKNOW and any other unlisted enum value yield null rather than a code.
                    return null;
            }
        }
    }
}
