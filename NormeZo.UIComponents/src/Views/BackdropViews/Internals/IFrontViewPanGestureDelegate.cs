/*
 * Internal receiver of front view pan start, X and Y updates, completion and cancellation.
 */
namespace NormeZo.UIComponents.Views.BackdropViews.Internals
{
    internal interface IFrontViewPanGestureDelegate
    {
        void PanGestureStarted();

        void PanGestureUpdated(float panX, float panY);

        void PanGestureCompleted();

        void PanGestureCanceled();
    }
}
