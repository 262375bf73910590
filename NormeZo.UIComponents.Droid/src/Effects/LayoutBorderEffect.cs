/*
 * Draws a border around a Xamarin.Forms element's Android container. It swaps the background for a
 * GradientDrawable filled with the element's background colour, then stroked and rounded from the
 * BorderEffect attached properties. The border is applied on attach and applied again when the
 * background colour or any of the three border properties change. On detach the background goes
 * back to a flat colour and the padding to zero. Each callback logs exceptions instead of letting
 * them escape.
 */
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Effects;
using NormeZo.Utils.Droid;
using System;
using System.ComponentModel;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Color = Android.Graphics.Color;

namespace NormeZo.UIComponents.Droid.Effects
{
    public class LayoutBorderEffect : PlatformEffect
    {
        private static readonly ILogger Logger = Log.ForContext<LayoutBorderEffect>();

        protected override void OnAttached()
        {
            try
            {
                ApplyBorder();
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
                RemoveBorder();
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
                // Changes to other properties are ignored, so the drawable is rebuilt only when
                // one of its inputs has changed.
                if (args.PropertyName.Equals(VisualElement.BackgroundColorProperty.PropertyName) ||
                    args.PropertyName.Equals(BorderEffect.BorderWidthProperty.PropertyName) ||
                    args.PropertyName.Equals(BorderEffect.BorderRadiusProperty.PropertyName) ||
                    args.PropertyName.Equals(BorderEffect.BorderColorProperty.PropertyName))
                {
                    ApplyBorder();
                }
            }
            catch (Exception exception)
            {
                // Should not happen.
                Logger.Error("Cannot set property on attached control. Error: {0}", exception);
            }
        }

        private void ApplyBorder()
        {
            // An element that is not a VisualElement has no background colour to fill with, so the
            // container is left unchanged.
            var element = Element as VisualElement;
            if (element == null)
            {
                return;
            }

            var strokeWidth = GetStrokeWidth();

            var shape = new GradientDrawable();
            shape.SetColor(element.BackgroundColor.ToAndroid());
            shape.SetStroke(strokeWidth, GetStrokeColor());
            shape.SetCornerRadius(GetCornerRadius());

            Container.Background = shape;
            // Padding equal to the stroke width on every side pushes the content inward, so
            // children are laid out inside the stroke and do not cover it.
            Container.SetPadding(strokeWidth, strokeWidth, strokeWidth, strokeWidth);
        }

        private void RemoveBorder()
        {
            var element = Element as VisualElement;
            if (element == null)
            {
                return;
            }

            Container.SetBackgroundColor(element.BackgroundColor.ToAndroid());
            // Padding is set to zero, not to whatever padding the container had before the border
            // was applied.
            Container.SetPadding(0, 0, 0, 0);
        }

        private int GetStrokeWidth()
        {
            var strokeWidthInDp = BorderEffect.GetBorderWidth(Element);
            // Convert.ToInt32 rounds halves to the nearest even integer, so a converted width of
            // 2.5 px becomes a 2 px stroke and 3.5 px becomes 4 px. The same integer is also used
            // as the padding.
            return Convert.ToInt32(PlatformUtils.ConvertValueFromDensityToPixels(strokeWidthInDp));
        }

        private float GetCornerRadius()
        {
            var radiusInDp = BorderEffect.GetBorderRadius(Element);
            return Convert.ToSingle(PlatformUtils.ConvertValueFromDensityToPixels(radiusInDp));
        }

        private Color GetStrokeColor()
        {
            var color = BorderEffect.GetBorderColor(Element);
            // With no border colour set, the stroke takes the background colour and blends into
            // the fill. The stroke width still produces padding.
            if (color == Xamarin.Forms.Color.Default)
            {
                // Uses a control background if a border color is not set.
                var element = Element as VisualElement;
                if (element != null)
                {
                    color = element.BackgroundColor;
                }
            }

            return color.ToAndroid();
        }
    }
}
