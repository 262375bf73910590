/*
 * Runs fade animations over a group of views, tied to one owner. FadeIn gives each view its own
 * staggered slide-up-and-fade timing window. FadeOut fades every view together over a short time.
 * Before starting, both methods cancel any fade in or fade out still running on the owner. A null
 * owner or an empty view list does nothing, and the finish callback is not called.
 */
using System;
using System.Collections.Generic;
using NormeZo.Utils.Collections;
using Xamarin.Forms;
using static prinevio.Sources.Utils.Animations;

namespace prinevio.Sources.Pages.OnBoarding.NewInstall
{
    public static class OnBoardingAnimationManager
    {

        const string FADE_IN_ANIMATION_NAME = nameof(OnBoardingAnimationManager) + ".FadeIn";
        const string FADE_OUT_ANIMATION_NAME = nameof(OnBoardingAnimationManager) + ".FadeOut";
        const int FADE_IN_DURATION = 1500;
        const int FADE_OUT_DURATION = 150;

        public static void FadeIn(IAnimatable owner, IEnumerable<View> views, Action<double, bool> finishedAction = null)
        {
            if (owner == null || views.IsNullOrEmpty()) return;
            AbortAnimation(owner);
            var animation = new Animation();
            int index = 0;
            foreach (var view in views)
            {
                // Windows are offsets of the 1500 ms run: index 0 spans 0 to 0.5 (0 to 750 ms),
                // and index 1 spans 0.1 to 0.6 (150 to 900 ms), so each view starts 150 ms after
                // the one before.
                animation.Add(index * 0.1, 0.5 + index * 0.1, SlideAndFadeInAnimation(view, Sources.Utils.Animations.Entry.Bottom, 50));
                index++;
            }
            animation.Commit(owner, FADE_IN_ANIMATION_NAME, 16, FADE_IN_DURATION, Easing.CubicOut, finishedAction);
        }

        public static void FadeOut(IAnimatable owner, IEnumerable<View> views, Action<double, bool> finishedAction = null)
        {
            if (owner == null || views.IsNullOrEmpty()) return;
            AbortAnimation(owner);
            var animation = new Animation();
            foreach (var view in views)
            {
                animation.Add(0, 1,
                              new Animation(v =>
                              {
                                  // Opacity goes from 1 down to 0 whatever the view's opacity was
                                  // before.
                                  view.Opacity = 1 - v;
                              }));
            }
            animation.Commit(owner, FADE_OUT_ANIMATION_NAME, 16, FADE_OUT_DURATION, finished: finishedAction);
        }

        static void AbortAnimation(IAnimatable owner)
        {
            // Both names are aborted, so a fade out cuts off a running fade in and the reverse.
            owner.AbortAnimation(FADE_IN_ANIMATION_NAME);
            owner.AbortAnimation(FADE_OUT_ANIMATION_NAME);
        }
    }
}
