/*
 * Visibility helpers that animate a view in or out: a linear opacity fade, and an expand/collapse
 * that scales HeightRequest and opacity together between zero and a target height. Both set
 * IsVisible, so a hidden view takes no layout space once an animation ends. The expand/collapse
 * animations are named, so a new one can abort one still running on the same view.
 */
using System;
using NormeZo.UIComponents.Extensions;
using Xamarin.Forms;

namespace prinevio.Sources.Utils
{
    public static class PageUtils
    {
        const string COLLAPSE_ANIMATION_NAME = "Collapse_anim";
        const string EXPAND_ANIMATION_NAME = "Expand_anim";

        public static void FadeAnimated(VisualElement element, bool becomesVisible, bool isAnimated, uint fadeDurationMillis, Action<bool> finishedAction = null)
        {
            double newOpcacity = becomesVisible ? 1 : 0;
            // When animation is off or the opacity is already at the target, the final state is
            // applied at once and the callback receives false.
            if (isAnimated && element.Opacity != newOpcacity)
            {
                if (becomesVisible)
                {
                    // Making the view visible first lets the fade-in be seen. When hiding,
                    // IsVisible is cleared only after the fade finishes.
                    element.IsVisible = true;
                }
                element.Animator().Animate("FadeTo", (f) =>
                {
                    element.Opacity = f;
                }, element.Opacity, newOpcacity, 16, fadeDurationMillis, Easing.Linear, (d, canceled) =>
                {
                    // On cancel, the final opacity and visibility are not forced and stay wherever
                    // the interruption left them.
                    if (!canceled)
                    {
                        element.Opacity = newOpcacity;
                        element.IsVisible = becomesVisible;
                    }
                    finishedAction?.Invoke(canceled);

                });
            }
            else
            {
                element.Opacity = newOpcacity;
                element.IsVisible = becomesVisible;
                finishedAction?.Invoke(false);
            }
        }

        public static void AnimateExpandCollapseForVisibility(VisualElement element, double containerHeight, bool isVisible, uint animationDuration)
        {
            if (isVisible)
            {
                element.AbortAnimation(COLLAPSE_ANIMATION_NAME);
                element.AbortAnimation(EXPAND_ANIMATION_NAME);
                // Starting from height 0 makes the view grow from nothing. Example: with
                // containerHeight 200, progress 0.5 gives HeightRequest 100 and opacity 0.5.
                element.HeightRequest = 0;
                element.IsVisible = true;
                element.Animator().Animate(EXPAND_ANIMATION_NAME, (completionRate) =>
                {
                    AnimateExpandCollapseForFactor(element, containerHeight, completionRate);
                }, 16, animationDuration, Easing.CubicOut, (f, cancelled) =>
                {
                    if (cancelled)
                    {
                        // -1 returns HeightRequest to its unset default, so layout sizes the view
                        // itself.
                        element.HeightRequest = -1;
                    }
                    else
                    {
                        element.HeightRequest = containerHeight;
                    }
                    
                });
            }
            else
            {
                element.AbortAnimation(EXPAND_ANIMATION_NAME);
                element.AbortAnimation(COLLAPSE_ANIMATION_NAME);
                element.Animator().Animate(COLLAPSE_ANIMATION_NAME, (completionRate) =>
                {
                    AnimateExpandCollapseForFactor(element, containerHeight, 1-completionRate);
                }, 16, animationDuration, Easing.CubicOut, (f, cancelled) =>
                {
                    // Collapse hides the view and resets its height even when cancelled.
                    element.IsVisible = false;
                    element.HeightRequest = -1;
                });
            }
        }

        static void AnimateExpandCollapseForFactor(VisualElement element, double containerHeight, double animationFactor)
        {
            element.HeightRequest = containerHeight * animationFactor;
            element.Opacity = animationFactor;
        }
    }
}
