/*
 * Charset name constants, ISO-8859-1 and UTF-8, as compile-time strings.
 */
namespace prinevio.Sources.Constants
{
    public static class Charset
    {
        public const string ISO_8859_1 = "ISO-8859-1";

        public const string UTF8 = "UTF-8";
    }
}
