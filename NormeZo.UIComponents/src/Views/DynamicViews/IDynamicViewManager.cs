/*
 * Creates, shows and dismisses dynamic views and lists the active ones. It raises events as a view
 * is added to the screen, is displaying, is displayed or is dismissing, and when a touch lands
 * outside. It also holds the alpha of the modal overlay.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.UIComponents.Animations;
using Xamarin.Forms;

namespace NormeZo.UIComponents.Views.DynamicViews
{
    public interface IDynamicViewManager
    {
        event EventHandler<DynamicViewEventArgs> ViewAddedToScreen;

        event EventHandler<DynamicViewEventArgs> ViewDisplaying;

        event EventHandler<DynamicViewEventArgs> ViewDisplayed;

        event EventHandler<DynamicViewEventArgs> ViewDismissing;

        event EventHandler<TouchOutsideEventArgs> TouchedOutside;

        double ModalOverlayAlpha { get; set; }

        IReadOnlyList<IDynamicView> ActiveViews { get; }

        IDynamicView Create(VisualElement view, AbsoluteViewPosition position, Action<IDynamicView, Rectangle> onLayoutProvider = null, IAnimator showAnimator = null, IAnimator dismissAnimator = null, double offsetY = 0);

        /// <summary>
        /// Unlike Create, which takes ready animators, this takes functions from the IDynamicView
        /// to an animator, so each animator can be built from the view itself.
        /// </summary>
        IDynamicView CreateWithProviders(VisualElement view, AbsoluteViewPosition position, Action<IDynamicView, Rectangle> onLayoutProvider = null, Func<IDynamicView, IAnimator> showAnimatorProvider = null, Func<IDynamicView, IAnimator> dismissAnimatorProvider = null, double offsetY = 0);

        Task Show(IDynamicView dynamicView);

        Task Dismiss(IDynamicView dynamicView);

        Task DismissAll();
    }
}
