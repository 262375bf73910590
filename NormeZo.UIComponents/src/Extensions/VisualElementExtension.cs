/*
 * Sizes and lays out visual elements against the display, creates animators for them, and fades
 * them in or out. Layout measures with unbounded constraints and places the element at the origin
 * at its requested size. ChangeVisibility keeps IsVisible and Opacity in step: it shows the
 * element before a fade in and hides it only after a fade out completes.
 */
using System;
using Xamarin.Forms;
using NormeZo.UIComponents.Animations;
using NormeZo.UIComponents.Utils;
using NormeZo.CrossDevice;

namespace NormeZo.UIComponents.Extensions
{
    public static class VisualElementExtension
    {
        public static void LayoutToFullScreen(this VisualElement view)
        {
            view.HeightRequest = CrossDeviceService.DisplayInfo.Height;
            view.WidthRequest = CrossDeviceService.DisplayInfo.Width;
            view.Layout();
        }

        public static void Layout(this VisualElement view)
        {
            // A width request of zero or less means none was set, so the display width is used.
            // Without a width, the unbounded measure below would have nothing to wrap against.
            if (view.WidthRequest <= 0)
            {
                view.WidthRequest = CrossDeviceService.DisplayInfo.Width;
            }

            var request = view.Measure(double.MaxValue, double.MaxValue);
            view.Layout(new Rectangle(0, 0, request.Request.Width, request.Request.Height));
        }

        public static VisualElementAnimator Animator(this VisualElement view)
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));
            return new VisualElementAnimator(view);
        }

        const double CHANGE_VISIBILITY_EPSILON = 0.0001;

        public static void ChangeVisibility(this VisualElement view, bool becomesVisible, bool animated, uint fadeLength = 250, Easing fadeEasing = null, Action<double, bool> finished = null)
        {
            if (view == null)
                throw new ArgumentNullException(nameof(view));

            var finalOpacity = becomesVisible ? 1 : 0;
            // The fade runs only if the opacity differs from the target by more than the epsilon.
            // For example, 0.99995 going to 1 jumps straight to the final state, and finished is
            // still called with cancelled false.
            if (animated && Math.Abs(view.Opacity - finalOpacity) > CHANGE_VISIBILITY_EPSILON)
            {
                if (becomesVisible)
                {
                    view.IsVisible = true;
                }

                // If the fade is cancelled, opacity and IsVisible stay where the fade left them,
                // but finished is still invoked with the cancelled flag.
                view.Animator().Animate("FadeTo", f => view.Opacity = f, view.Opacity, finalOpacity, 16, fadeLength, fadeEasing, (f, cancelled) =>
                {
                    if (!cancelled)
                    {
                        view.Opacity = finalOpacity;
                        view.IsVisible = becomesVisible;
                    }
                    finished?.Invoke(f, cancelled);
                }
                );
            }
            else
            {
                view.Opacity = finalOpacity;
                view.IsVisible = becomesVisible;
                finished?.Invoke(finalOpacity, false);
            }
        }
    }
}
