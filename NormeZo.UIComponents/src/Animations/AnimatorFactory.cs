using System;
using Xamarin.Forms;
using NormeZo.UIComponents.Utils;

namespace NormeZo.UIComponents.Animations
{
    /// <summary>
    /// Animator factory implementation.
    /// </summary>
    public class AnimatorFactory : IAnimatorFactory
    {
        /// <summary>
        /// Creates the shared instance on first use through the factory delegate.
        /// </summary>
        static DefaultInstanceFactory<IAnimatorFactory> _defaultInstanceFactory = new DefaultInstanceFactory<IAnimatorFactory>(() => new AnimatorFactory());

        /// <summary>
        /// Gets or sets the default fade easing.
        /// </summary>
        public Easing DefaultFadeEasing { get; set; } = AnimationConstants.DefaultFadeEasing;

        /// <summary>
        /// Gets or sets the default translate easing.
        /// </summary>
        public Easing DefaultTranslateEasing { get; set; } = AnimationConstants.DefaultTranslateEasing;

        /// <summary>
        /// Gets the default implementation of the IAnimatorFactory.
        /// </summary>
        public static IAnimatorFactory Default
        {
            get
            {
                return _defaultInstanceFactory.Default;
            }
        }

        /// <summary>
        /// Creates a new Animator for changing the Opacity property of a target view.
        /// </summary>
        /// <param name="targetView">Target view for the animation.</param>
        /// <param name="start">The Opacity start value. If not specified the current value will be used.</param>
        /// <param name="end">The Opacity end value.</param>
        /// <param name="length">Length of animation in ms.</param>
        /// <param name="easing">Easing Function for animation.</param>
        /// <returns>FadeTo animation</returns>
        public IAnimator FadeTo(
            VisualElement targetView,
            double start = -1,
            double end = 1,
            Easing easing = null,
            uint length = AnimationConstants.DefaultLength)
        {
            // The animation callbacks hold only a weak reference, so a running or stored animator
            // does not keep the view alive. If the view has been collected, ticks are skipped.
            WeakReference<VisualElement> weakView = new WeakReference<VisualElement>(targetView);

            Action<double> fade = f =>
            {
                VisualElement view;
                if (weakView.TryGetTarget(out view))
                {
                    view.Opacity = f;
                }
            };
            // Any negative start means "use the current opacity", read once now when the animator
            // is created, not each time it runs. For example, with opacity 0.4 now, every later
            // run fades from 0.4 to end.
            if (start < 0)
            {
                start = targetView.Opacity;
            }

            return new Animator(
                targetView,
                () => new Animation(fade, start, end, easing ?? DefaultFadeEasing),
                () =>
                {
                    // Finished may be called off the UI thread, so the property write is posted to
                    // the main thread.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        VisualElement view;
                        if (weakView.TryGetTarget(out view))
                        {
                            targetView.Opacity = end;
                        }
                    });
                },
                "Animator_FadeTo",
                length);
        }

        /// <summary>
        /// Creates a new Animator for translating a visual element along the x and y axes.
        /// </summary>
        /// <param name="targetView">Target view for the animation.</param>
        /// <param name="x">The X distance to move. This value is relative to the targetView.</param>
        /// <param name="y">The Y distance to move. This value is relative to the targetView.</param>
        /// <param name="length">Length of animation in ms.</param>
        /// <param name="easing">Easing Function for animation.</param>
        /// <returns>TranslateTo animation</returns>
        public IAnimator TranslateTo(
            VisualElement targetView,
            double x,
            double y,
            Easing easing = null,
            uint length = AnimationConstants.DefaultLength)
        {
            WeakReference<VisualElement> weakView = new WeakReference<VisualElement>(targetView);

            Action<double> translateX = f =>
            {
                VisualElement view;
                if (weakView.TryGetTarget(out view))
                {
                    view.TranslationX = f;
                }
            };

            Action<double> translateY = f =>
            {
                VisualElement view;
                if (weakView.TryGetTarget(out view))
                {
                    view.TranslationY = f;
                }
            };

            return new Animator(
                targetView,
                () =>
                {
                    var animation = new Animation();
                    // Both axes run together over the whole span (0 to 1). Starting values are
                    // read when each run begins, so x and y are final translations, not offsets
                    // added to the current one. For example, from TranslationX 20 with x = 50, the
                    // view ends at 50, not 70.
                    animation.Add(0, 1, new Animation(translateX, targetView.TranslationX, x, easing ?? DefaultTranslateEasing));
                    animation.Add(0, 1, new Animation(translateY, targetView.TranslationY, y, easing ?? DefaultTranslateEasing));
                    return animation;
                },
                () =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        VisualElement view;
                        if (weakView.TryGetTarget(out view))
                        {
                            view.TranslationX = x;
                            view.TranslationY = y;
                        }
                    });
                },
                "Animator_TranslateTo",
                length);
        }
    }
}
