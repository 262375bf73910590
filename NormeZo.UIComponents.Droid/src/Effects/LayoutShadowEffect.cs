/*
 * Gives an Android container a raised look. On API 21 and later it uses view elevation. On older
 * versions it draws a thin stroke in a slightly darker shade of the ShadowEffect colour. In both
 * cases the background becomes a GradientDrawable filled with the element's background colour.
 * _color caches the ShadowEffect colour and is refreshed before ApplyShadow whenever that property
 * changes. _paddingShifted ensures the top and bottom padding are adjusted once per attach and
 * reversed once on detach.
 */
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Effects;
using NormeZo.Utils.Droid;
using Android.Graphics.Drawables;
using System;
using System.ComponentModel;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace NormeZo.UIComponents.Droid.Effects
{
    public class LayoutShadowEffect : PlatformEffect
    {
        /// <summary>
        /// Sizes are in density-independent units and are converted to whole pixels by
        /// GetPixelSize.
        /// </summary>
        private const double SHADOW_SIZE = 1;
        private const double BORDER_SIZE = 0.5;

        private static readonly ILogger Logger = Log.ForContext<LayoutShadowEffect>();

        /// <summary>
        /// Only the pre-21 stroke branch reads this colour.
        /// </summary>
        private Color _color;

        /// <summary>
        /// Set once ApplyShadow has adjusted the padding. It stops later calls, triggered by
        /// background or padding changes, from shifting the padding again. RemoveShadow only
        /// reverses the shift while this flag is set.
        /// </summary>
        private bool _paddingShifted;

        protected override void OnAttached()
        {
            try
            {
                UpdateColor();
                ApplyShadow();
            }
            catch (Exception exception)
            {
                // Should not happen.
                Logger.Error("Cannot set property on attached control. Error: {0}", exception.Message);
            }
        }

        protected override void OnDetached()
        {
            try
            {
                RemoveShadow();
            }
            catch (Exception exception)
            {
                // Should not happen.
                Logger.Error("Cannot unset property on detached control. Error: {0}", exception.Message);
            }
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            base.OnElementPropertyChanged(args);
            try
            {
                if (args.PropertyName.Equals(ShadowEffect.ColorProperty.PropertyName))
                {
                    UpdateColor();
                    ApplyShadow();
                }
                else if (args.PropertyName.Equals(VisualElement.BackgroundColorProperty.PropertyName)
                         || args.PropertyName.Equals(Layout.PaddingProperty.PropertyName))
                {
                    ApplyShadow();
                }
            }
            catch (Exception exception)
            {
                // Should not happen.
                Logger.Error("Cannot set property on attached control. Error: {0}", exception);
            }
        }

        private void ApplyShadow()
        {
            // Padding is adjusted from its current value, but only on the first call while attached.
            // RemoveShadow undoes that single shift.
            var paddingLeft = Container.PaddingLeft;
            var paddingTop = Container.PaddingTop;
            var paddingRight = Container.PaddingRight;
            var paddingBottom = Container.PaddingBottom;

            var shape = new GradientDrawable();

            if ((int)Build.VERSION.SdkInt >= 21)
            // Lollipop
            {
                var shadowSize = GetPixelSize(SHADOW_SIZE);
                Container.Elevation = shadowSize;
                // Top padding shrinks by the elevation size. For example, a 10 px top padding with
                // a 1 px shadow becomes 9 px.
                paddingTop -= shadowSize;
            }
            else
            {
                var borderSize = GetPixelSize(BORDER_SIZE);
                // The stroke uses the shadow colour with its luminosity lowered by 0.1, so it
                // reads as a darker edge.
                shape.SetStroke(borderSize, _color.AddLuminosity(-0.1).ToAndroid());
                paddingTop -= borderSize;
                // The content moves up while the total vertical padding stays the same. For
                // example, 10 px top and 10 px bottom with a 1 px border become 9 and 11.
                paddingBottom += borderSize;
            }

            // The cast throws if Element is not a VisualElement. The callers' try/catch then logs
            // the exception.
            shape.SetColor(((VisualElement)Element).BackgroundColor.ToAndroid());
            Container.Background = shape;

            if (!_paddingShifted)
            {
                Container.SetPadding(paddingLeft, paddingTop, paddingRight, paddingBottom);
                _paddingShifted = true;
            }
        }

        private void RemoveShadow()
        {
            var paddingLeft = Container.PaddingLeft;
            var paddingTop = Container.PaddingTop;
            var paddingRight = Container.PaddingRight;
            var paddingBottom = Container.PaddingBottom;

            if ((int)Build.VERSION.SdkInt >= 21)
            // Lollipop
            {
                var shadowSize = GetPixelSize(SHADOW_SIZE);
                // Elevation is reset to zero, not to the value it had before attach.
                Container.Elevation = 0;
                paddingTop += shadowSize;
            }
            else
            {
                var borderSize = GetPixelSize(BORDER_SIZE);
                paddingTop += borderSize;
                paddingBottom -= borderSize;
            }

            // Skipped if no shift was made. This keeps a detach without a prior successful
            // ApplyShadow from adding padding.
            if (_paddingShifted)
            {
                Container.SetPadding(paddingLeft, paddingTop, paddingRight, paddingBottom);
                _paddingShifted = false;
            }
        }

        private void UpdateColor()
        {
            _color = ShadowEffect.GetColor(Element);
        }

        private int GetPixelSize(double densitySize)
        {
            // Convert.ToInt32 rounds halves to even, so a converted 0.5 px becomes 0 and 1.5 px
            // becomes 2.
            return Convert.ToInt32(PlatformUtils.ConvertValueFromDensityToPixels(densitySize));
        }
    }
}
