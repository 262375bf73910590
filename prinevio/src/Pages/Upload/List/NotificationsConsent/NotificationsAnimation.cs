/*
 * Runs entrance animations on a host animatable. A Lottie view fades in early in the run. An array
 * of other views then slide up from the bottom and fade in one after another, and a
 * caller-supplied callback is told when the run ends.
 */
using System;
using prinevio.Sources.Utils;
using NormeZo.Lottie.Forms;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Upload.List.NotificationsConsent
{
    public class NotificationsAnimation
    {
        private const uint ANIMATION_DURATION = 2000;
        private const uint SLOW_FADE_IN_DURATION = 2000;
        private const uint FAST_FADE_IN_DURATION = 20;

        private readonly IAnimatable _parentView;

        public NotificationsAnimation( IAnimatable parentView)
        {
            _parentView = parentView;
        }

        public void FadeInLottieView( AnimationView lottieView, bool doSlowFadeIn )
        {
            // The fade fills 0.2–0.6 of the run: 400–1200 ms of 2000 ms when slow, or about 4–12
            // ms of 20 ms when fast; no completion callback is given.
            var animation = new Animation { { 0.2, 0.6, Animations.FadeInAnimation(lottieView) } };

            animation.Commit(
                _parentView,
                $"QuizAnimation:{GetType().Name}:FadeInLottieViewAnimation",
                length: doSlowFadeIn ? SLOW_FADE_IN_DURATION : FAST_FADE_IN_DURATION,
                finished: null);
        }

        public void SlideInOtherViews( VisualElement[] otherViews, Action<double, bool> finished )
        {
            var detailList = new Animation();
            for(int i=0; i<otherViews.Length; i++)
            {
                // Each view's window starts 0.1 later, so view 1 runs 0.1–0.6 of the inner
                // timeline; nested at 0.5–1 of 2000 ms, that is 1100–1600 ms.
                detailList.Add(
                    i * 0.1,
                    0.5 + i * 0.1,
                    Animations.SlideAndFadeInAnimation( otherViews[i], Animations.Entry.Bottom));
            }
            var animation = new Animation { { 0.5, 1, detailList } };

            animation.Commit(
                _parentView,
                $"QuizNotificationsConsentPage:{GetType().Name}:SlideInOtherViewsAnimations",
                length: ANIMATION_DURATION,
                finished: finished);
        }
    }
}
