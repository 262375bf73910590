/*
 * Event data that carries the exception from a camera error to event subscribers.
 */
using System;

namespace SeldeTo.DocumentScanner.Components
{
    public class CameraErrorEventArgs : EventArgs
    {
        public CameraErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }
}
