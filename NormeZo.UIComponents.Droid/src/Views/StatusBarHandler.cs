/*
 * Darkens and restores the current activity's status bar color through animators that scale its
 * RGB channels. GetDimAnimator saves the current color and end factor and marks the bar dimmed.
 * GetUnDimAnimator animates from that factor back to 1 with the saved color and clears the mark.
 * Each returns null when the API level is below 21 or the bar is already in the requested state.
 */
using Android.Animation;
using Android.Graphics;
using Android.OS;
using Plugin.CurrentActivity;
using Color = Android.Graphics.Color;

namespace NormeZo.UIComponents.Droid.Views
{
    public class StatusBarHandler
    {
        private Color _savedColor;
        private float _savedOpacity;

        public bool IsAvailable { get; private set; } = (int)Build.VersionCodes.Lollipop <= (int)Build.VERSION.SdkInt;

        public bool IsDimmed { get; private set; }

        public Color GetColor()
        {
            return new Color(CrossCurrentActivity.Current.Activity.Window.StatusBarColor);
        }

        public void SetColor(Color color)
        {
            CrossCurrentActivity.Current.Activity.Window.SetStatusBarColor(color);
        }

        public Animator GetDimAnimator(float toAlpha)
        {
            if (!IsAvailable || IsDimmed)
            {
                return null;
            }

            // The bar is marked dimmed when the animator is created, not when it runs. A second
            // call therefore returns null even if the first animator was never started.
            IsDimmed = true;

            _savedColor = GetColor();
            // Stored as a brightness factor: toAlpha 0.4 keeps 0.6 of each channel, so a red
            // channel of 200 ends at 120.
            _savedOpacity = 1f - toAlpha;

            return MultiplyOpacityAnimator(_savedColor, 1f, _savedOpacity);
        }

        public Animator GetUnDimAnimator()
        {
            if (!IsAvailable || !IsDimmed)
            {
                return null;
            }

            IsDimmed = false;

            return MultiplyOpacityAnimator(_savedColor, _savedOpacity, 1f);
        }

        private Animator MultiplyOpacityAnimator(Color color, float opacityStart, float opacityEnd)
        {
            ValueAnimator animator = ValueAnimator.OfFloat(opacityStart, opacityEnd);

            Color col2 = color;

            animator.Update += (sender, e) =>
            {
                var value = (float)(e.Animation.AnimatedValue);

                // Each frame scales the saved original color, not the previous frame, so the
                // factors never compound. col2 starts as a copy of color, so its alpha stays
                // unchanged.
                col2.R = (byte)(color.R * value);
                col2.G = (byte)(color.G * value);
                col2.B = (byte)(color.B * value);

                SetColor(col2);
            };

            return animator;
        }
    }
}
