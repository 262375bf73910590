using NormeZo.Lottie.Forms;
using Xamarin.Forms;

namespace prinevio.Sources.Utils
{
    /// <summary>
    /// Factory methods for entrance animations that run from 0 to 1 and end with the view at rest
    /// and fully opaque.
    /// </summary>
    public class Animations
    {
        public enum Entry
        {
            Left,
            Top,
            Right,
            Bottom
        }

        /// <summary>
        /// this animation slides and fades the given view from the specified entry side
        /// </summary>
        /// <returns>the animation</returns>
        /// <param name="view">View.</param>
        /// <param name="entry">Entry side for animation</param>
        /// <param name="distance">Distance on the animated axis of the view.</param>
        /// <param name="easing">Easing.</param>
        public static Animation SlideAndFadeInAnimation(VisualElement view,
            Entry entry, double distance = 50, Easing easing = null)
        {
            // When no easing is given, the animation starts fast and slows toward the end.
            if (easing == null)
            {
                easing = Easing.CubicOut;
            }
            // Left and Top start on the negative side, so with the default of 50 the view starts
            // at -50 and moves to 0.
            if (entry == Entry.Left || entry == Entry.Top)
            {
                distance = -distance;
            }

            // Horizontal entries animate TranslationX, and vertical ones animate TranslationY.
            if (entry == Entry.Left || entry == Entry.Right)
            {
                return new Animation(v =>
                {
                    // At v=0 the offset is the full distance, and at v=1 it is 0, which is the
                    // view's layout position.
                    view.TranslationX = (1 - v) * distance;
                    view.Opacity = v;
                }, 0, 1, easing);
            }
            return new Animation(v =>
            {
                view.TranslationY = (1 - v) * distance;
                view.Opacity = v;
            }, 0, 1, easing);
        }

        /// <summary>
        /// Only animates opacity; the view's position is not changed.
        /// </summary>
        public static Animation FadeInAnimation(AnimationView view, Easing easing = null)
        {
            if (easing == null)
            {
                easing = Easing.CubicOut;
            }

            return new Animation(v => { view.Opacity = v; }, 0, 1, easing);
        }
    }
}
