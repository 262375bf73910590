/*
 * Creates fade or translate animators for a target view. Fade start defaults to -1, end to 1, and
 * length to 250.
 */
using Xamarin.Forms;

namespace NormeZo.UIComponents.Animations
{
    public interface IAnimatorFactory
    {
        IAnimator FadeTo(VisualElement targetView, double start = -1, double end = 1, Easing easing = null, uint length = 250);

        IAnimator TranslateTo(VisualElement targetView, double x, double y, Easing easing = null, uint length = 250);
    }
}
