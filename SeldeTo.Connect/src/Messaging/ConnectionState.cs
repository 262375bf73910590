/*
 * Internal outcome of a connection flow: done, canceled or failed.
 */
namespace SeldeTo.Connect.Messaging
{
    internal enum ConnectionState
    {
        Done,
        Canceled,
        Failed,
    }
}
