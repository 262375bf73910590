/*
 * Receives action sheet content pan events: a start, updates with X and Y values, completion and
 * cancellation.
 */
namespace NormeZo.UIComponents.Views.ActionSheets.Internals
{
    public interface IDSActionSheetContentPanGestureDelegate
    {
        void PanGestureStarted();

        void PanGestureUpdated(float panX, float panY);

        void PanGestureCompleted();

        void PanGestureCanceled();
    }
}
