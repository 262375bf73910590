/*
 * Passes every touch event straight through to TouchUpdated, unfiltered, with the original sender
 * and arguments.
 */
using System;
namespace NormeZo.Forms.Extras.Gestures
{
    public class SimpleGestureRecognizer : IXFEGestureRecognizer
    {
        public event EventHandler<TouchEventArgs> TouchUpdated = (sender, e) => { };

        public void HandleTouchEvent(object sender, TouchEventArgs args)
        {
            this.TouchUpdated(sender, args);
        }
    }
}
