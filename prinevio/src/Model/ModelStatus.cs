/*
 * Model states; NOT_INITIALIZED comes first, so it is the zero default of an unset value.
 */
namespace prinevio.Sources.Model
{
    public enum ModelStatus
    {
        NOT_INITIALIZED,
        NO_INFO,
        UNAVAILABLE,
        DISABLED,
        DEGRADED,
        OK,
        CONFIG_UNAVAILABLE,
        CONFIG_WAITING
    }
}
