/*
 * User categories; UNKNOWN gets zero implicitly, so it is the default.
 */
namespace prinevio.Sources.Model.User.Enum
{
    public enum UserCategory
    {
        UNKNOWN,

        GENERAL_REGIME,

        ENTERTAINMENT_WORKER
    }
}
