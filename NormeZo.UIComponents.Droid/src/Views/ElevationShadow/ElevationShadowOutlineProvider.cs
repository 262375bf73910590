/*
 * Turns a Forms-style shadow setting into native Android elevation on a view group. Visibility,
 * vertical offset and corner radius are stored first, through the setters. ApplyExperimentalShadow
 * then reads them and sets the view's Elevation and OutlineProvider. On API levels below 21 the
 * nested provider is never created and every method that touches it returns early.
 */
using Android.Graphics;
using Android.Views;
using Android.OS;
using NormeZo.Utils.Droid;
using Convert = System.Convert;

namespace NormeZo.UIComponents.Droid.Views.ElevationShadow
{
    public class ElevationShadowOutlineProvider
    {
        /// <summary>
        /// Elevation is this factor times the shadow's vertical offset; an offset of 2 gives an
        /// elevation of 8.
        /// </summary>
        private const float Y_DELTA_TO_ELEVATION_RATIO = 4.0f;


        private readonly UIContentViewOutlineProvider _contentViewOutlineProvider;

        private bool _shadowVisible;
        private float _shadowDY;


        public ElevationShadowOutlineProvider()
        {
            // The provider is left null below API 21, so each later use of it must sit behind the
            // same check.
            if (IsSdkAvailable())
            {
                _contentViewOutlineProvider = new UIContentViewOutlineProvider();
            }
        }


        public void ApplyExperimentalShadow(ViewGroup viewGroup)
        {
            if (!IsSdkAvailable())
            {
                return;
            }

            if (!_shadowVisible)
            {
                viewGroup.Elevation = 0;
                viewGroup.OutlineProvider = null;
            }
            else
            {
                var elevation = 0f;
                // A negative offset leaves the elevation at 0 while the rounded outline is still
                // set.
                if (_shadowDY >= 0)
                {
                    elevation = Y_DELTA_TO_ELEVATION_RATIO * _shadowDY;
                }

                viewGroup.Elevation = elevation;
                viewGroup.OutlineProvider = _contentViewOutlineProvider;
            }
        }

        public static bool IsSdkAvailable()
        {
            return (int) Build.VERSION.SdkInt >= 21;
        }

        public void SetIsShadowVisible(bool visible)
        {
            _shadowVisible = visible;
        }

        public void SetBorderRadius(double value)
        {
            if (IsSdkAvailable())
            {
                // The radius arrives in density-independent units and is stored as whole pixels,
                // rounded by Convert.ToInt32. The outline only reads it when the view next asks
                // for its outline.
                _contentViewOutlineProvider.CornerRadius = Convert.ToInt32(PlatformUtils.ConvertValueFromDensityToPixels(value));
            }
        }

        public void SetShadowDy(float value)
        {
            _shadowDY = value;
        }


        private class UIContentViewOutlineProvider : ViewOutlineProvider
        {
            public int CornerRadius { get; set; }


            public override void GetOutline(View view, Outline outline)
            {
                // With no view there is no size to outline, so the outline is left untouched.
                if (view == null)
                {
                    return;
                }

                // The outline follows the background's bounds, or the view's own when it has no
                // background, and uses the rounded corner radius.
                Rect backgroundBounds = view.Background != null
                    ? view.Background.CopyBounds()
                    : new Rect(0, 0, view.Width, view.Height);
                outline.SetRoundRect(backgroundBounds, CornerRadius);
            }
        }
    }
}
