/*
 * Declares one handler through which implementers receive TouchEventArgs along with their sender.
 */
namespace NormeZo.Forms.Extras.Gestures
{
    public interface IXFEGestureRecognizer
    {
        void HandleTouchEvent(object sender, TouchEventArgs args);
    }
}
