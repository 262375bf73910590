/*
 * Renders a UIContentView by copying its appearance properties into a DrawableBuilder and an
 * ElevationShadowOutlineProvider. RefreshBackground then builds the background drawable, applies
 * the outline shadow and recomputes the clip path. DispatchDraw uses that path to clip the
 * children. OnElementChanged pushes every property once, while OnElementPropertyChanged pushes
 * only those a change affects and rebuilds the background at most once per notification.
 * Accessibility is handled separately: IsInAccessibleTree and FullAccessibilityName set the view's
 * importance and content description.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Views;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using PlatformUIContentView = NormeZo.UIComponents.PlatformConfiguration.AndroidSpecific.UIContentView;
using NormeZo.UIComponents.Droid.Views.Drawables;
using NormeZo.UIComponents.Droid.Views.ElevationShadow;
using NormeZo.UIComponents.Droid.Views.Internals;
using NormeZo.UIComponents.Views.ContentViews;
using NormeZo.Utils.Droid;

namespace NormeZo.UIComponents.Droid.Views.ContentViews
{
    public class UIContentViewRenderer : VisualElementRenderer<NormeZo.UIComponents.Views.ContentViews.UIContentView>
    {
        private bool _disposed;
        private readonly DrawableBuilder _drawableBuilder = new DrawableBuilder();
        private readonly Path _clipPath = new Path();
        private readonly ElevationShadowOutlineProvider _outlineProvider = new ElevationShadowOutlineProvider();

        public UIContentViewRenderer(Context context) : base(context)
        {
        }

        protected override void OnElementChanged(ElementChangedEventArgs<UIContentView> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement == null)
            {
                return;
            }

            // The whole builder state is set before RefreshBackground, because Build reads all of
            // it at once.
            UpdateElementBackgroundColor();
            UpdateIsBorderVisible();
            UpdateBorderWidth();
            UpdateBorderColor();
            UpdateBorderRadius();
            UpdateCorners();
            UpdateIsShadowVisible();
            UpdateShadowColor();
            UpdateShadowOpacity();
            UpdateShadowDx();
            UpdateShadowDy();
            UpdateIsBackgroundGradientVisible();
            UpdateBackgroundGradientOrientation();
            UpdateBackgroundGradientStartColor();
            UpdateBackgroundGradientEndColor();

            UpdateAccessibility();

            RefreshBackground();
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            bool shouldRefreshBackground = false;

            // These four are grouped because their colors depend on each other. A Default border
            // color falls back to the background color, and a Default shadow color falls back to
            // the border color. Changing only the background can therefore change the border and
            // the shadow too.
            if (e.PropertyName.Equals(VisualElement.BackgroundColorProperty.PropertyName) ||
                e.PropertyName.Equals(UIContentView.BorderColorProperty.PropertyName) ||
                e.PropertyName.Equals(UIContentView.ShadowColorProperty.PropertyName) ||
                e.PropertyName.Equals(UIContentView.ShadowOpacityProperty.PropertyName))
            {
                UpdateElementBackgroundColor();
                UpdateBorderColor();
                UpdateShadowColor();
                UpdateShadowOpacity();
                UpdateCorners();

                shouldRefreshBackground = true;
            }
            else if (e.PropertyName.Equals(UIContentView.IsBorderVisibleProperty.PropertyName))
            {
                UpdateIsBorderVisible();

                shouldRefreshBackground = true;
            }
            else if (e.PropertyName.Equals(UIContentView.BorderWidthProperty.PropertyName))
            {
                UpdateBorderWidth();

                shouldRefreshBackground = true;
            }
            else if (e.PropertyName.Equals(UIContentView.BorderRadiusProperty.PropertyName) ||
                     e.PropertyName.Equals(UIContentView.BorderRadiusPositionProperty.PropertyName))
            {
                UpdateBorderRadius();
                UpdateCorners();

                shouldRefreshBackground = true;
            }
            else if (e.PropertyName.Equals(UIContentView.IsShadowVisibleProperty.PropertyName) ||
                     e.PropertyName == PlatformUIContentView.UsesElevationShadowProperty.PropertyName)
            {
                UpdateIsShadowVisible();

                shouldRefreshBackground = true;
            }
            else if (e.PropertyName.Equals(UIContentView.ShadowXOffsetProperty.PropertyName))
            {
                UpdateShadowDx();

                shouldRefreshBackground = true;
            }
            else if (e.PropertyName.Equals(UIContentView.ShadowYOffsetProperty.PropertyName))
            {
                UpdateShadowDy();

                shouldRefreshBackground = true;
            }
            else if (e.PropertyName.Equals(UIContentView.IsBackgroundGradientVisibleProperty.PropertyName))
            {
                UpdateIsBackgroundGradientVisible();

                shouldRefreshBackground = true;
            }
            else if (e.PropertyName.Equals(UIContentView.BackgroundGradientOrientationProperty.PropertyName))
            {
                UpdateBackgroundGradientOrientation();

                shouldRefreshBackground = true;
            }
            else if (e.PropertyName.Equals(UIContentView.BackgroundGradientStartColorProperty.PropertyName))
            {
                UpdateBackgroundGradientStartColor();

                shouldRefreshBackground = true;
            }
            else if (e.PropertyName.Equals(UIContentView.BackgroundGradientEndColorProperty.PropertyName))
            {
                UpdateBackgroundGradientEndColor();

                shouldRefreshBackground = true;
            }
            else if (e.PropertyName == UIContentView.AccessibilityNameProperty.PropertyName || e.PropertyName == UIContentView.IsInAccessibleTreeProperty.PropertyName)
            {
                UpdateAccessibility();
            }

            if (shouldRefreshBackground)
            {
                RefreshBackground();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && Element != null)
            {
                // After disposal, OnSizeChanged stops recomputing the clip path.
                _disposed = true;
            }

            base.Dispose(disposing);
        }

        protected void UpdateAccessibility()
        {
            if (Element.IsInAccessibleTree == false)
            {
                // Hiding descendants also removes the children from the accessibility tree, not
                // just this view.
                ViewGroup.ImportantForAccessibility = ImportantForAccessibility.NoHideDescendants;
            }
            else
            {
                // A view in the tree but without a name is not important itself, which lets a
                // screen reader reach its children instead.
                if (string.IsNullOrEmpty(Element?.FullAccessibilityName))
                {
                    ViewGroup.ImportantForAccessibility = ImportantForAccessibility.No;
                }
                else
                {
                    ViewGroup.ImportantForAccessibility = ImportantForAccessibility.Yes;
                }
            }

            ViewGroup.ContentDescription = Element?.FullAccessibilityName;
        }

        protected override void OnSizeChanged(int w, int h, int oldw, int oldh)
        {
            base.OnSizeChanged(w, h, oldw, oldh);

            if (_disposed)
            {
                return;
            }

            UpdateClipPath();
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            // The canvas state is saved and restored around the clip so that only the children's
            // drawing is clipped; drawing that follows is not cut by this view's shape.
            var count = canvas.Save();
            canvas.ClipPath(_clipPath);

            base.DispatchDraw(canvas);
            canvas.RestoreToCount(count);
        }

        /// <summary>
        /// Left empty so the background color reaches the view only through the drawable built in
        /// RefreshBackground.
        /// </summary>
        protected override void UpdateBackgroundColor()
        {
        }

        private void RefreshBackground()
        {
            _outlineProvider.ApplyExperimentalShadow(ViewGroup);

            Background = _drawableBuilder.Build();
            UpdateClipPath();
        }

        private void UpdateElementBackgroundColor()
        {
            _drawableBuilder.SetBackgroundColor(Element.BackgroundColor);
        }

        private void UpdateIsBorderVisible()
        {
            _drawableBuilder.SetIsBorderVisible(Element.IsBorderVisible);
        }

        private void UpdateBorderWidth()
        {
            _drawableBuilder.SetBorderWidth(Element.BorderWidth);
        }

        private void UpdateBorderColor()
        {
            var color = GetFormsBorderColor();
            _drawableBuilder.SetBorderColor(color);
        }

        private void UpdateBorderRadius()
        {
            _drawableBuilder.SetBorderRadius(Element.BorderRadius);
            _outlineProvider.SetBorderRadius(Element.BorderRadius);
        }

        private void UpdateIsShadowVisible()
        {
            // Elevation is used only when the platform flag is set and
            // ElevationShadowOutlineProvider.IsSdkAvailable returns true. While IsShadowVisible is
            // true, exactly one of the drawable shadow and the outline shadow is on, so the shadow
            // is never drawn twice.
            var usesElevationShadow = PlatformUIContentView.GetUsesElevationShadow(Element) && ElevationShadowOutlineProvider.IsSdkAvailable();

            _drawableBuilder.SetIsShadowVisible(Element.IsShadowVisible && !usesElevationShadow);
            _outlineProvider.SetIsShadowVisible(Element.IsShadowVisible && usesElevationShadow);
        }

        private void UpdateShadowColor()
        {
            var color = GetFormsShadowColor();
            _drawableBuilder.SetShadowColor(color);
        }

        private void UpdateShadowOpacity()
        {
            _drawableBuilder.SetShadowOpacity(Element.ShadowOpacity);
        }

        private void UpdateShadowDx()
        {
            _drawableBuilder.SetShadowDx(Element.ShadowXOffset);
        }

        private void UpdateShadowDy()
        {
            _drawableBuilder.SetShadowDy(Element.ShadowYOffset);
            // The vertical offset also goes to the outline provider, but the horizontal offset
            // goes only to the drawable.
            _outlineProvider.SetShadowDy(Element.ShadowYOffset);
        }

        private void UpdateIsBackgroundGradientVisible()
        {
            _drawableBuilder.SetIsBackgroundGradientVisible(Element.IsBackgroundGradientVisible);
        }

        private void UpdateBackgroundGradientOrientation()
        {
            _drawableBuilder.SetBackgroundGradientOrientation(Element.BackgroundGradientOrientation);
        }

        private void UpdateBackgroundGradientStartColor()
        {
            _drawableBuilder.SetGradientStartColor(Element.BackgroundGradientStartColor);
        }

        private void UpdateBackgroundGradientEndColor()
        {
            _drawableBuilder.SetGradientEndColor(Element.BackgroundGradientEndColor);
        }

        private void UpdateClipPath()
        {
            // The four padding values are packed into a Rect as left, top, right and bottom insets
            // and passed with the current size to the UpdateClipPath extension. The clip therefore
            // follows the builder's corner shape at the current size.
            _clipPath.UpdateClipPath(_drawableBuilder, Width, Height, new Rect(PaddingLeft, PaddingTop, PaddingRight, PaddingBottom));
        }

        private void UpdateCorners()
        {
            var radius = Convert.ToSingle(PlatformUtils.ConvertValueFromDensityToPixels(Element.BorderRadius));

            // A position holding every bit of All gets the single uniform radius through
            // UpdateBorderRadius; any other position gets a per-corner array in pixels.
            if (Element.BorderRadiusPosition.HasFlag(CornerRadiusPosition.All))
            {
                UpdateBorderRadius();

                return;
            }

            _drawableBuilder.SetBorderRadii(GetBorderRadii(radius));
        }

        /// <summary>
        /// Fills Android's eight-value radii array, two values per corner. A radius of 12 with only
        /// Top set gives {12, 12, 12, 12, 0, 0, 0, 0}.
        /// </summary>
        private float[] GetBorderRadii(float borderRadius)
        {
            var topRadius = Element.BorderRadiusPosition.HasFlag(CornerRadiusPosition.Top) ? borderRadius : 0;
            var rightRadius = Element.BorderRadiusPosition.HasFlag(CornerRadiusPosition.Right) ? borderRadius : 0;
            var bottomRadius = Element.BorderRadiusPosition.HasFlag(CornerRadiusPosition.Bottom) ? borderRadius : 0;
            var leftRadius = Element.BorderRadiusPosition.HasFlag(CornerRadiusPosition.Left) ? borderRadius : 0;

            // A corner is rounded if either side that meets there is set. Left alone rounds
            // top-left and bottom-left; Top with Right also rounds top-left and bottom-right.
            var topLeftRadius = Math.Max(topRadius, leftRadius);
            var topRightRadius = Math.Max(topRadius, rightRadius);
            var bottomRightRadius = Math.Max(bottomRadius, rightRadius);
            var bottomLeftRadius = Math.Max(bottomRadius, leftRadius);

            return new[]
            {
                topLeftRadius, topLeftRadius,
                topRightRadius, topRightRadius,
                bottomRightRadius, bottomRightRadius,
                bottomLeftRadius, bottomLeftRadius
            };
        }

        private Xamarin.Forms.Color GetFormsBorderColor()
        {
            var color = Element.BorderColor;

            // Falling back to the background color makes a border with no color blend into the
            // fill.
            if (color == Xamarin.Forms.Color.Default)
            {
                color = Element.BackgroundColor;
            }

            return color;
        }

        private Xamarin.Forms.Color GetFormsShadowColor()
        {
            var color = Element.ShadowColor;

            if (color == Xamarin.Forms.Color.Default)
            {
                color = GetFormsBorderColor();
            }

            return color;
        }
    }
}
