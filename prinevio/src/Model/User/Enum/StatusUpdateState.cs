/*
 * Status update states; UNKNOW is -1, so the zero default is OPEN, not unknown.
 */
namespace prinevio.Sources.Model.User.Enum
{
    public enum StatusUpdateState
    {
        UNKNOW = -1,

        OPEN = 0,

        UPDATE = 1,

        PROCESS = 2,

        DONE = 3,

        CLOSE = 4,

        IMPOSSIBLE = 5,

        DAC_DRAFT = 6
    }
}
