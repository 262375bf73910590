/*
 * Three-way eligibility: No is the zero default, and a third value covers unknown contact info.
 */
namespace prinevio.Sources.Model.AppointmentMaking.Enum
{
    public enum EligibilityToAppointmentMaking
    {
        No,
        Yes,
        UnknownUserContactInfo
    }
}
