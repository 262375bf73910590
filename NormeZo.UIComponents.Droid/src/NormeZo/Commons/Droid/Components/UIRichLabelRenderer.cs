/*
 * Renders a UIRichLabel as an Android FormsTextView by copying element properties into the native
 * text view. When an element is attached it runs every Update step and subscribes to
 * cancel-selection requests; later property changes run only the matching step. Each Update step
 * runs on the activity's UI thread and does nothing if the control or element is gone. Text
 * becomes a SpannableString from FormattedText or Text, optionally with web links and an
 * underline, and the movement method follows IsSelectable and IsAutoDetectLink. GetDesiredSize
 * caches its last measurement, and text, gravity and line-break updates clear that cache.
 */
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Text.Util;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using System.ComponentModel;
using NormeZo.UIComponents.Droid.Utils;
using NormeZo.UIComponents.Droid.Views.Labels.Internals;
using NormeZo.UIComponents.Extensions;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;

using AColor = Android.Graphics.Color;
using Debug = System.Diagnostics.Debug;
using FColor = Xamarin.Forms.Color;

namespace NormeZo.Commons.Droid.Components
{
    public class UIRichLabelRenderer : ViewRenderer<UIRichLabel, FormsTextView>
    {
        /// <summary>
        /// Measure specs from the last real measurement; _lastSizeRequest null means there is no
        /// cached result to reuse.
        /// </summary>
        int _lastConstraintHeight;
        int _lastConstraintWidth;
        SizeRequest? _lastSizeRequest;

        public UIRichLabelRenderer(Context context) : base(context)
        {
            // Turns off the base renderer's automatic packaging of child element renderers.
            AutoPackage = false;
        }

        protected override FormsTextView CreateNativeControl()
        {
            return new FormsTextView(base.Context);
        }

        protected override void OnElementChanged(ElementChangedEventArgs<UIRichLabel> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
            {
                // When the control is reused for a new element, the next invalidate is skipped,
                // since every property is re-applied below anyway.
                if (base.Control != null && e.NewElement != null)
                {
                    base.Control.SkipNextInvalidate();
                }
                // Unsubscribe from the old element so it no longer calls into this renderer.
                e.OldElement.OnCancelSelectionRequested -= HandleOnCancelSelectionRequested;
            }
            if (e.NewElement != null)
            {
                // The text view is created only on first attach; later element swaps reuse it.
                if (base.Control == null)
                {
                    this.SetNativeControl(CreateNativeControl());
                }

                UpdateIsSelectable();
                UpdateText();
                UpdateGravity();
                UpdateFont();
                UpdateColor();
                UpdateLineSpacing();
                UpdateLineBreakMode();

                e.NewElement.OnCancelSelectionRequested += HandleOnCancelSelectionRequested;
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Underline, link detection and selectability are all baked into the built spannable
            // text and movement method, so any of these rebuilds the whole text.
            if (e.PropertyName == Label.TextProperty.PropertyName
                || e.PropertyName == Label.FormattedTextProperty.PropertyName
                || e.PropertyName == UIBaseLabel.TextUnderlinedProperty.PropertyName
                || e.PropertyName == UIRichLabel.IsAutoDetectLinkProperty.PropertyName
                || e.PropertyName == UIRichLabel.IsSelectableProperty.PropertyName)
            {
                // Selectability is applied before the rebuild so the rebuilt text and movement
                // method match the new mode.
                if (e.PropertyName == UIRichLabel.IsSelectableProperty.PropertyName)
                {
                    UpdateIsSelectable();
                }

                UpdateText();
            }
            else if (e.PropertyName == Label.HorizontalTextAlignmentProperty.PropertyName
                     || e.PropertyName == Label.VerticalTextAlignmentProperty.PropertyName)
            {
                UpdateGravity();
            }
            else if (e.PropertyName == Label.FontProperty.PropertyName)
            {
                UpdateFont();
            }
            else if (e.PropertyName == Label.TextColorProperty.PropertyName)
            {
                UpdateColor();
            }
            else if (e.PropertyName == UIBaseLabel.LineHeightProperty.PropertyName)
            {
                UpdateLineSpacing();
            }
            else if (e.PropertyName == Label.LineBreakModeProperty.PropertyName)
            {
                UpdateLineBreakMode();
            }
        }

        /// <summary>
        /// Constraints are Android measure specs. The cached result is reused when the specs are
        /// identical, or when the last result fit strictly inside the last constraints and the new
        /// constraints still hold it. Example: last specs 300x1000 px gave 120x40; new specs
        /// 200x500 pass both tests and reuse it, while a 100 px wide spec measures again.
        /// </summary>
        public override SizeRequest GetDesiredSize(int widthConstraint, int heightConstraint)
        {
            if (_lastSizeRequest != null)
            {
                bool sizesAreCompatible = widthConstraint == this._lastConstraintWidth && heightConstraint == this._lastConstraintHeight;

                if (!sizesAreCompatible)
                {
                    var testedWidth = MeasureSpecFactory.GetSize(this._lastConstraintWidth);
                    var testedHeight = MeasureSpecFactory.GetSize(this._lastConstraintHeight);
                    var checkedWidth = MeasureSpecFactory.GetSize(widthConstraint);
                    var checkedHeight = MeasureSpecFactory.GetSize(heightConstraint);

                    bool isSmaller = this._lastSizeRequest.Value.Request.Width < testedWidth && this._lastSizeRequest.Value.Request.Height < testedHeight;
                    bool isBigger = checkedWidth >= this._lastSizeRequest.Value.Request.Width && checkedHeight >= this._lastSizeRequest.Value.Request.Height;
                    sizesAreCompatible = isSmaller && isBigger;
                }

                if (sizesAreCompatible)
                {
                    return this._lastSizeRequest.Value;
                }
            }
            // For selectable text, line spacing is re-applied before measuring and the text
            // rebuilt afterwards.
            if (this.Control.IsTextSelectable)
            {
                UpdateLineSpacing();
            }

            var result = base.GetDesiredSize(widthConstraint, heightConstraint);
            // Minimum width is 10 dp in pixels or the requested width, whichever is smaller;
            // minimum height equals the requested height. At density 2 a 150x40 request gets
            // minimum 20x40.
            result.Minimum = new Xamarin.Forms.Size(System.Math.Min (this.Context.ToPixels(10), result.Request.Width), result.Request.Height);

            this._lastConstraintWidth = widthConstraint;
            this._lastConstraintHeight = heightConstraint;
            this._lastSizeRequest = result;

            // UpdateText also clears _lastSizeRequest, so once it has run, a selectable label's
            // result stored above is not reused by the next call.
            if (this.Control.IsTextSelectable)
            {
                UpdateText();
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detach from the element's cancel-selection event so the element does not keep
                // calling into a disposed renderer.
                if (base.Element != null)
                {
                    base.Element.OnCancelSelectionRequested -= HandleOnCancelSelectionRequested;
                }
            }
            base.Dispose(disposing);
        }

        private void UpdateIsSelectable()
        {
            // Like every Update step, the work goes through the UI thread and rechecks control and
            // element, which may be gone by the time it runs.
            this.Context.GetActivity().RunOnUiThread(() =>
            {
                if (this.Control != null && this.Element != null)
                {
                    this.Control.SetTextIsSelectable(this.Element.IsSelectable);
                    // Selectability changes which movement method is chosen, so it is re-picked
                    // here.
                    UpdateMovementMethod();
                }
            });
        }

        private void UpdateLineSpacing()
        {
            this.Context.GetActivity().RunOnUiThread(() =>
            {
                if (this.Control != null && this.Element != null)
                {
                    // LineHeight is in dp and becomes pixels through the display density. Only the
                    // gap above the control's current line height is added. Example: LineHeight 24
                    // at density 2 gives 48 px; a current 38 px line adds 10. Since the control's
                    // line height already includes added spacing, repeated calls don't stack.
                    var spacing = (this.Element).LineHeight * this.Resources.DisplayMetrics.Density;
                    if (spacing > 0 && spacing > this.Control.LineHeight)
                    {
                        this.Control.SetLineSpacing(spacing - this.Control.LineHeight, 1.0f);
                    }
                }
            });
        }

        private void UpdateColor()
        {
            this.Context.GetActivity().RunOnUiThread(() =>
            {
                if (this.Control != null && this.Element != null)
                {
                    var textColor = this.Element.TextColor;
                    // Black is used when the element's color is the default value.
                    this.Control.SetTextColor(textColor.ToAndroid(FColor.Black));
                }
            });
        }

        private void UpdateFont()
        {
            this.Context.GetActivity().RunOnUiThread(() =>
            {
                if (this.Control != null && this.Element != null)
                {
                    var font = this.Element.GetFormsFont();
                    this.Control.Typeface = font.ToTypeface();
                    // The font's size is applied in scaled pixels.
                    this.Control.SetTextSize(ComplexUnitType.Sp, font.ToScaledPixel());
                }
            });
        }

        private void UpdateGravity()
        {
            this.Context.GetActivity().RunOnUiThread(() =>
            {
                if (this.Control != null && this.Element != null)
                {
                    // The old gravity is kept so the size cache is cleared only on an actual
                    // change.
                    var oldGravity = this.Control.Gravity;
                    var horizontalGravity = GravityFlags.CenterHorizontal;
                    // Start maps to Left and End to Right; any other alignment centers, and the
                    // vertical mapping below uses Top, Bottom and center the same way.
                    if (this.Element.HorizontalTextAlignment == Xamarin.Forms.TextAlignment.Start)
                    {
                        horizontalGravity = GravityFlags.Left;
                    }
                    else if (this.Element.HorizontalTextAlignment == Xamarin.Forms.TextAlignment.End)
                    {
                        horizontalGravity = GravityFlags.Right;
                    }

                    GravityFlags verticalGravity = GravityFlags.CenterVertical;
                    if (this.Element.VerticalTextAlignment == Xamarin.Forms.TextAlignment.Start)
                    {
                        verticalGravity = GravityFlags.Top;
                    }
                    else if (this.Element.VerticalTextAlignment == Xamarin.Forms.TextAlignment.End)
                    {
                        verticalGravity = GravityFlags.Bottom;
                    }

                    this.Control.Gravity = horizontalGravity | verticalGravity;

                    if (oldGravity != this.Control.Gravity)
                    {
                        this._lastSizeRequest = null;
                    }
                }
            });
        }

        private void UpdateLineBreakMode()
        {
            this.Context.GetActivity().RunOnUiThread(() =>
            {
                if (this.Control != null && this.Element != null)
                {
                    // Snapshot of the layout-relevant state, compared after the switch to decide
                    // whether the cached size is still valid.
                    var oldLines = this.Control.LineCount;
                    var oldTransform = this.Control.TransformationMethod;
                    var ellipsize = this.Control.Ellipsize;
                    var oldMaxLines = this.Control.MaxLines;

                    switch (this.Element.LineBreakMode)
                    {
                        case LineBreakMode.NoWrap:
                            this.Control.SetSingleLine(true);
                            this.Control.Ellipsize = null;
                            break;
                        // Both wrap modes wrap the same way here: multi-line, no ellipsis, capped
                        // at 100 lines.
                        case LineBreakMode.WordWrap:
                        case LineBreakMode.CharacterWrap:
                            this.Control.SetSingleLine(false);
                            this.Control.Ellipsize = null;
                            this.Control.SetMaxLines(100);
                            break;
                        // Truncation modes are single-line, with the ellipsis at the start, end or
                        // middle.
                        case LineBreakMode.HeadTruncation:
                            this.Control.SetSingleLine(true);
                            this.Control.Ellipsize = TextUtils.TruncateAt.Start;
                            break;
                        case LineBreakMode.TailTruncation:
                            this.Control.SetSingleLine(true);
                            this.Control.Ellipsize = TextUtils.TruncateAt.End;
                            break;
                        case LineBreakMode.MiddleTruncation:
                            this.Control.SetSingleLine(true);
                            this.Control.Ellipsize = TextUtils.TruncateAt.Middle;
                            break;
                    }

                    // SetSingleLine can swap the transformation method, so that is compared along
                    // with lines, ellipsis and max lines.
                    if (
                    oldLines != this.Control.LineCount ||
                    oldTransform != this.Control.TransformationMethod ||
                    ellipsize != this.Control.Ellipsize ||
                    oldMaxLines != this.Control.MaxLines)
                        this._lastSizeRequest = null;
                }
            });
        }

        private void UpdateText()
        {
            this.Context.GetActivity().RunOnUiThread(() =>
            {
                if (this.Control != null && this.Element != null)
                {
                    // Styling is applied before the text is assigned, so underline and link spans
                    // are part of what the control receives.
                    var spannableText = GetSpannableText();

                    SetSpannableTextStyle(spannableText);

                    this.Control.TextFormatted = spannableText;

                    // Movement method is re-picked with each new text so link handling matches the
                    // current flags.
                    UpdateMovementMethod();

                    this._lastSizeRequest = null;
                }
            });
        }

        private SpannableString GetSpannableText()
        {
            // FormattedText takes precedence over Text; when both are null the result stays null,
            // which skips styling and leaves the control with no text.
            SpannableString result = null;

            if (this.Element.FormattedText != null)
            {
                result = this.Element.FormattedText.ToAttributed(this.Element.GetFormsFont(), this.Element.TextColor, this.Control);
            }
            else if (this.Element.Text != null)
            {
                result = new SpannableString(this.Element.Text);
            }

            return result;
        }

        private void SetSpannableTextStyle(SpannableString spannableText)
        {
            if (spannableText != null)
            {
                if (this.Element.IsAutoDetectLink)
                {
                    AddLinks(spannableText, MatchOptions.WebUrls);
                }

                if (this.Element.TextUnderlined)
                {
                    // The underline spans the whole text, with no span flags.
                    spannableText.SetSpan(new UnderlineSpan(), 0, spannableText.Length(), 0);
                }
            }
        }

        /// <summary>
        /// Linkify marks web URLs with URLSpan and returns whether it found any. Each URLSpan is
        /// then swapped, over the same range, for a CustomURLSpan that carries the element's
        /// ShouldManageLinkClick. The spans are copied into an array first so removing them does
        /// not disturb the loop.
        /// </summary>
        private void AddLinks(ISpannable spannableText, MatchOptions mask)
        {
            var linked = Android.Text.Util.Linkify.AddLinks(spannableText, mask);

            if (linked)
            {
                var spans = spannableText.GetSpans(0, spannableText.Length(), Class.FromType(typeof(URLSpan)));
                var urlSpans = new URLSpan[spans.Length];
                for (int i = 0; i < urlSpans.Length; i++)
                {
                    urlSpans[i] = spans[i] as URLSpan;
                }

                foreach (var urlSpan in urlSpans)
                {
                    var start = spannableText.GetSpanStart(urlSpan);
                    var end = spannableText.GetSpanEnd(urlSpan);

                    spannableText.RemoveSpan(urlSpan);

                    // InclusiveExclusive makes text typed at the link's start join the span, but
                    // not text at its end.
                    spannableText.SetSpan(new CustomURLSpan(urlSpan.URL, this.Element.ShouldManageLinkClick), start, end, SpanTypes.InclusiveExclusive);
                }
            }
        }

        /// <summary>
        /// Selectable with links uses the custom method, selectable alone uses arrow-key selection,
        /// links alone use link clicks, and neither clears the method. Called only from inside the
        /// UI-thread steps after their null checks.
        /// </summary>
        private void UpdateMovementMethod()
        {
            if (this.Element.IsSelectable && this.Element.IsAutoDetectLink)
            {
                this.Control.MovementMethod = CustomMovementMethod.Instance;
            }
            else if (this.Element.IsSelectable)
            {
                this.Control.MovementMethod = ArrowKeyMovementMethod.Instance;
            }
            else if (this.Element.IsAutoDetectLink)
            {
                this.Control.MovementMethod = LinkMovementMethod.Instance;
            }
            else
            {
                this.Control.MovementMethod = null;
            }
        }

        void HandleOnCancelSelectionRequested()
        {
            // Removes focus from the text view in response to the element's cancel-selection
            // request.
            this.Control.ClearFocus();
        }
    }
}
