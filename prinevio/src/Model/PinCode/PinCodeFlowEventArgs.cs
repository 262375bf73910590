/*
 * Event arguments carrying a PinCodeFlow value that is set at construction and read-only to
 * consumers.
 */
using System;

namespace prinevio.Sources.Model.PinCode
{
    public class PinCodeFlowEventArgs : EventArgs
    {
        public PinCodeFlow Flow { get; private set; }

        public PinCodeFlowEventArgs(PinCodeFlow flow)
        {
            Flow = flow;
        }
    }
}
