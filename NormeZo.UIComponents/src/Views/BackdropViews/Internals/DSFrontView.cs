/*
 * Content view that republishes pan gesture callbacks from IFrontViewPanGestureDelegate as
 * Xamarin.Forms PanUpdated events, so subscribers can track a drag on this view.
 */
using System;
using Xamarin.Forms;
using NormeZo.UIComponents.Views.ContentViews;

namespace NormeZo.UIComponents.Views.BackdropViews.Internals
{
    public class DSFrontView : UIContentView, IFrontViewPanGestureDelegate
    {
        public event EventHandler<PanUpdatedEventArgs> PanUpdated;

        #region IFrontViewPanGestureDelegate implementation

        void IFrontViewPanGestureDelegate.PanGestureStarted()
        {
            // The gesture id is always -1, nothing is raised when there are no subscribers, and
            // only Running carries the panX/panY values.
            PanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Started, -1));
        }

        void IFrontViewPanGestureDelegate.PanGestureUpdated(float panX, float panY)
        {
            PanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Running, -1, panX, panY));
        }

        void IFrontViewPanGestureDelegate.PanGestureCompleted()
        {
            PanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Completed, -1));
        }

        void IFrontViewPanGestureDelegate.PanGestureCanceled()
        {
            PanUpdated?.Invoke(this, new PanUpdatedEventArgs(GestureStatus.Canceled, -1));
        }

        #endregion
    }
}
