/*
 * Gender with UNKNOWN at zero, so MALE is 1 and FEMALE is 2.
 */
namespace prinevio.Sources.Model.User.Enum
{
    public enum Gender
    {
        UNKNOWN = 0,

        MALE,

        FEMALE
    }
}
