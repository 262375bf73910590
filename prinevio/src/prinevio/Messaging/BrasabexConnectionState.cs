/*
 * Lists three outcomes of a connection: done, canceled or failed.
 */
namespace prinevio.Messaging
{
    public enum BrasabexConnectionState
    {
        Done,
        Canceled,
        Failed
    }
}
