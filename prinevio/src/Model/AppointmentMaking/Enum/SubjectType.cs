/*
 * Subject categories; UNKNOWN is the zero default, and the other two match the IConfigPrdvl flag
 * groups.
 */
namespace prinevio.Sources.Model.AppointmentMaking.Enum
{
    public enum SubjectType
    {
        UNKNOWN, INDEMNITY, PLACEMENT
    }
}
