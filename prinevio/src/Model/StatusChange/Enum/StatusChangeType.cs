/*
 * Lists kinds of status change; UNKNOW is zero, so it is the default value of any unset field of
 * this type.
 */
namespace prinevio.Sources.Model.StatusChange.Enum
{
    public enum StatusChangeType
    {
        UNKNOW = 0,
        ABSENCE = 1,
        RETIREMENT_DEPARTURE = 2,
        MATERNITY_LEAVE = 3,
        RETURN_TO_WORK = 4,
        SICK_LEAVE = 5,
        TRAINING_DEPARTURE = 6,
    }
}
