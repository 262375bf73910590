/*
 * Configuration states; NOT_INITIALIZED is the zero default, so an unset value reads as not
 * initialized.
 */
namespace prinevio.Sources.Model.Configuration
{
    public enum ConfigurationStatus
    {
        NOT_INITIALIZED,
        UNAVAILABLE,
        OK
    }
}
