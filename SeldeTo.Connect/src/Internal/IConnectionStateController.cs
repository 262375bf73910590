/*
 * Lets internal code set the connection state to connected or disconnected.
 */
namespace SeldeTo.Connect.Internal
{
    public interface IConnectionStateController
    {
        void MarkAsConnected();
        void MarkAsDisconnected();
    }
}
