/*
 * Holds the Android and iOS platform name strings as shared read-only fields.
 */
namespace NormeZo.CrossDevice
{
    public static class PlatformNames
    {
        public static readonly string Android = "Android";
        public static readonly string Ios = "iOS";
    }
}
