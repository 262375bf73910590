/*
 * Shows, dismisses and re-lays out a single IDynamicView, holds modal overlay settings, and raises
 * an event for touches outside a view.
 */
using System;

namespace NormeZo.UIComponents.Views.DynamicViews.Internal
{
    public interface INativeDynamicViewManager
    {
        event EventHandler<TouchOutsideEventArgs> TouchOutsideView;

        ModalOverlaySettings ModalOverlaySettings { get; set; }

        void Show(IDynamicView dynamicView);

        void Dismiss(IDynamicView dynamicView);

        void UpdateLayout(IDynamicView dynamicView);
    }
}
