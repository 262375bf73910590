/*
 * Immutable event payload that carries the new connected or disconnected flag to ConnectionChanged
 * subscribers.
 */
using System;

namespace prinevio.Sources.Model.Session
{
    public class ConnectionChangedEventArgs : EventArgs
    {
        public ConnectionChangedEventArgs(bool isConnected)
        {
            IsConnected = isConnected;
        }

        public bool IsConnected { get; }
    }
}
