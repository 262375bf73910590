/*
 * Device kinds for visio prerequisites; PHONE is first and therefore the zero default.
 */
namespace prinevio.Sources.Model.AppointmentMaking.Enum
{
    public enum VisioPrerequisiteType
    {
        PHONE, COMPUTER
    }
}
