/*
 * Three logging levels: none, without sensitive information, or full.
 */
namespace NormeZo.Net
{
    public enum HttpLoggerMode
    {
        NONE,
        WITHOUT_SENSITIVE_INFO,
        FULL
    }
}
