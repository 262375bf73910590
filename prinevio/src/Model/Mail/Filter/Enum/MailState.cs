/*
 * Read-state filter with explicit values; ALL is 0 and therefore the default.
 */
namespace prinevio.Sources.Model.Mail.Filter.Enum
{
    public enum MailState
    {
        ALL = 0,

        READ = 1,

        UNREAD = 2
    }
}
