/*
 * UNKNOW is -1, so this enum's default value, zero, means OPEN rather than unknown.
 */
namespace prinevio.Sources.Services.StatusUpdate.Brasabex.Enum
{
    public enum BrasabexStatusUpdateState
    {
        UNKNOW = -1,
        OPEN = 0,
        UPDATE = 1,
        PROCESS = 2,
        DONE = 3,
        CLOSE = 4,
        IMPOSSIBLE = 5
    }
}
