/*
 * Extends the Forms label renderer so a UILabel can shrink its font to fit its width, then
 * truncate with an ellipsis if shrinking is not enough. It also handles line height, underlining
 * and accessibility. When an element is attached, the font bounds, max lines and auto-resize flag
 * are cached in fields and a scratch Paint is created. Property changes refresh the matching cache
 * and call UpdateSizeToFit again. The fitting method measures with StaticLayout on the scratch
 * paint, lowering the size one unit at a time. It then trims characters until the line count fits.
 * Results are applied on the UI thread through RunOnUiThread. InitializeAutoSize must run before
 * any fitting, because that is where the scratch paint is created.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Java.Lang;
using Java.Util.Functions;
using NormeZo.UIComponents.Droid.Views.Labels.Internals;
using NormeZo.UIComponents.Extensions;
using NormeZo.UIComponents.Views.Labels;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.Android;
using Convert = System.Convert;

namespace NormeZo.UIComponents.Droid.Views.Labels
{
    /// <summary>
    /// Renderer that allows Labels to auto-resize its font to fit in the available area.
    /// </summary>
    public class UILabelRenderer : LabelRenderer
    {
        /// <summary>
        /// Serves both as the font-size decrement in the shrink loop and as the line-spacing
        /// multiplier, where 1 means no scaling.
        /// </summary>
        private const float _step = 1f;
        private const string TRUNCATE_SUFFIX = "...";

        private double _minimumFontSize;
        private double _maximumFontSize;
        private bool _adjustsFontSizeToFitWidth;
        /// <summary>
        /// A scratch paint. The control's paint is copied into it before each measurement, so
        /// changing its size never touches the displayed text.
        /// </summary>
        private Paint _textPaint;

        /// <summary>
        /// A hard cast, so an element that is not a UILabel throws InvalidCastException on first
        /// use.
        /// </summary>
        private UILabel FormsObject => (UILabel) Element;

        public UILabelRenderer(Context context) : base(context)
        {
        }

        /// <summary>
        /// Called when the model has been changed.
        /// </summary>
        /// <param name="e">Event arguments: which has old and new model.</param>
        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
        {
            base.OnElementChanged(e);

            // Element is null when the renderer is being detached; setup runs only for a newly
            // attached element.
            if(Element != null)
            {
                InitializeAutoSize();
                UpdateLineSpacing();
                UpdateUnderline();
                UpdateAccessibility();
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if(e.PropertyName.Equals(UIBaseLabel.LineHeightProperty.PropertyName))
            {
                UpdateLineSpacing();
            }
            else if (e.PropertyName.Equals(UIBaseLabel.TextUnderlinedProperty.PropertyName) || e.PropertyName.Equals(Label.TextProperty.PropertyName) || e.PropertyName.Equals(Label.FormattedTextProperty.PropertyName))
            {
                // Text changes also refresh accessibility, because the content description falls
                // back to the text.
                UpdateUnderline();
                UpdateSizeToFit();
                UpdateAccessibility();
            }
            else if (e.PropertyName.Equals(Label.FontSizeProperty.PropertyName))
            {
                // The element's font size becomes the starting size the shrink loop works down
                // from.
                _maximumFontSize = FormsObject.FontSize;
                UpdateSizeToFit();
            }
            else if (e.PropertyName.Equals(UILabel.AutoResizeFontProperty.PropertyName))
            {
                _adjustsFontSizeToFitWidth = FormsObject.AutoResizeFont;
                UpdateSizeToFit();
            }
            else if (e.PropertyName.Equals(UILabel.MinimumFontSizeProperty.PropertyName))
            {
                _minimumFontSize = FormsObject.MinimumFontSize;
                UpdateSizeToFit();
            }
            else if (e.PropertyName.Equals(UILabel.MaxLinesProperty.PropertyName))
            {
                SetControlMaxLines(FormsObject.MaxLines);
                UpdateSizeToFit();
            }
            else if (e.PropertyName.Equals(VisualElement.WidthProperty.PropertyName) || e.PropertyName.Equals(Label.FontSizeProperty.PropertyName) || e.PropertyName.Equals(Label.FontProperty.PropertyName))
            {
                UpdateSizeToFit();
            }
            else if (e.PropertyName.Equals(UILabel.AccessibilityNameProperty.PropertyName) || e.PropertyName.Equals(UILabel.IsInAccessibleTreeProperty.PropertyName))
            {
                UpdateAccessibility();
            }
        }

        private void UpdateAccessibility()
        {
            // An accessibility name that is null, empty or whitespace makes the label's text the
            // spoken description.
            Control.ContentDescription = string.IsNullOrWhiteSpace(FormsObject.AccessibilityName) ? FormsObject.Text : FormsObject.AccessibilityName;
            Control.ImportantForAccessibility = FormsObject.IsInAccessibleTree ? ImportantForAccessibility.Yes : ImportantForAccessibility.No;
        }

        /// <summary>
        /// Initialization for auto-sizing
        /// </summary>
        private void InitializeAutoSize()
        {
            _textPaint = new Paint();
            _minimumFontSize = FormsObject.MinimumFontSize;
            _maximumFontSize = FormsObject.FontSize;
            SetControlMaxLines(FormsObject.MaxLines);
            _adjustsFontSizeToFitWidth = FormsObject.AutoResizeFont;
            UpdateSizeToFit();
        }

        /// <summary>
        /// Generic handler property changes when _adjustsFontSizeToFitWidth is true
        /// </summary>
        private void UpdateSizeToFit()
        {
            if (_adjustsFontSizeToFitWidth)
            {
                // Formatted text takes precedence over plain text. Convert.ToInt32 rounds the
                // width to even on halves, so 120.5 becomes 120.
                UpdateFontSizeToFitWidth(Element.FormattedText != null ? Element.FormattedText.ToString() : Element.Text, Convert.ToInt32(Element.Width));
            }
        }

        /// <summary>
        /// Update the Line Space between two line.
        /// </summary>
        private void UpdateLineSpacing()
        {
            Context.GetActivity().RunOnUiThread(() =>
            {
                if (Control != null && FormsObject != null)
                {
                    // For example, LineHeight 20 at density 2 gives 40. If the control's line
                    // height is 30, 10 extra is added. Spacing is only ever increased here, never
                    // reduced.
                    var diff = FormsObject.LineHeight * Resources.DisplayMetrics.Density;
                    if (diff > 0 && diff > Control.LineHeight)
                    {
                        Control.SetLineSpacing(diff - Control.LineHeight, _step);
                    }
                }
            });
        }

        /// <summary>
        /// Update the underline of the text.
        /// </summary>
        private void UpdateUnderline()
        {
            Context.GetActivity().RunOnUiThread(() =>
            {
                // The underline span covers the whole plain Text and ignores FormattedText. When
                // Text is null, neither branch changes the control.
                if (FormsObject != null && Control != null && FormsObject.TextUnderlined && FormsObject.Text != null)
                {
                    var span = new SpannableString(FormsObject.Text);
                    span.SetSpan(new UnderlineSpan(), 0, span.Length(), 0);

                    Control.TextFormatted = span;
                }
                else if (FormsObject != null && Control != null && !FormsObject.TextUnderlined && FormsObject.Text != null)
                {
                    Control.Text = FormsObject.Text;
                }
            });
        }

        /// <summary>
        /// Get the TypeFaceStyle from the Xamarin Forms FontAttributes
        /// </summary>
        /// <param name="FontAttributes">XF FontAttributes</param>
        private TypefaceStyle GetTypeFaceStyle(FontAttributes FontAttributes)
        {
            // A combined Bold|Italic value matches neither case and falls through to Normal.
            switch (FontAttributes)
            {
                case FontAttributes.Bold:
                    return TypefaceStyle.Bold;
                case FontAttributes.Italic:
                    return TypefaceStyle.Italic;
                default:
                    return TypefaceStyle.Normal;
            }
        }

        /// <summary>
        /// Change the FontSize of the text depending on the available area.
        /// </summary>
        /// <param name="text">Text which font size is modified.</param>
        /// <param name="textWidth">Maximum width of the label.</param>
        private void UpdateFontSizeToFitWidth(string text, int textWidth)
        {
            // Zero or negative width, or blank text, leaves size and text unchanged.
            if (textWidth <= 0 || string.IsNullOrWhiteSpace(text))
                return;

            int availableWidth = textWidth;

            _textPaint.Set(Control.Paint);

            // Measurement uses only the first span's family, attributes and size; later spans do
            // not affect the fitted size.
            if (Element.FormattedText != null && Element.FormattedText.Spans != null && Element.FormattedText.Spans.Count > 0)
            {
                var firstSpan = Element.FormattedText.Spans[0];
                _textPaint.SetTypeface(Typeface.Create(firstSpan.FontFamily, GetTypeFaceStyle(firstSpan.FontAttributes)));
                _textPaint.TextSize = (float)firstSpan.FontSize;
            }
            else
            {
                _textPaint.TextSize = (float)_maximumFontSize;
            }

            var align = global::Android.Text.Layout.Alignment.AlignNormal;

            if (Control.Layout != null)
            {
                align = Control.Layout.GetAlignment();
            }

            // Lays the text out at the available width with the control's current spacing, only to
            // count its lines.
            var staticLayout = new StaticLayout(text, new TextPaint(_textPaint), availableWidth, align, Control.LineSpacingMultiplier, Control.LineSpacingExtra, false);

            // From 20 with a minimum of 12, at most 8 reductions run. The loop stops at 12 even if
            // the text still overflows, and never runs when the start is already at or below the
            // minimum.
            while(staticLayout.LineCount > Control.MaxLines && _textPaint.TextSize > _minimumFontSize)
            {
                _textPaint.TextSize -= _step;
                staticLayout = new StaticLayout(text, new TextPaint(_textPaint), availableWidth, align, Control.LineSpacingMultiplier, Control.LineSpacingExtra, false);
            }

            int nbCharDelete = 0;
            // After the loop the count is one above the deletion count that made the text fit. For
            // example, if removing 1 fits, the count leaves as 2.
            if (staticLayout.LineCount > Control.MaxLines)
            {
                nbCharDelete++;
                while (staticLayout.LineCount > Control.MaxLines)
                {
                    staticLayout = new StaticLayout(TruncateText(text, nbCharDelete), new TextPaint(_textPaint), availableWidth, align, Control.LineSpacingMultiplier, Control.LineSpacingExtra, false);
                    nbCharDelete++;
                }
            }

            // The lambda reads nbCharDelete and the paint's final size when it runs on the UI
            // thread.
            Context.GetActivity().RunOnUiThread(() =>
            {
                if(Element.FormattedText != null && Element.FormattedText.Spans != null && Element.FormattedText.Spans.Count > 0)
                {
                    // Rebuilds every span with the fitted size, copying colour, background,
                    // attributes, family and text.
                    var newFormattedString = new FormattedString();

                    foreach (var span in Element.FormattedText.Spans)
                    {
                        newFormattedString.Spans.Add(new Span
                        {
                            ForegroundColor = span.ForegroundColor,
                            BackgroundColor = span.BackgroundColor,
                            FontAttributes = span.FontAttributes,
                            FontSize = _textPaint.TextSize,
                            FontFamily = span.FontFamily,
                            Text = span.Text
                        });
                    }

                    if (nbCharDelete > 0)
                    {
                        // Trims from the last span backward. With spans "Hello","World" and a
                        // count of 3, "World" is longer than 3 and becomes "W..." via
                        // TruncateText. A span no longer than the count is removed, and its length
                        // is taken off the count.
                        nbCharDelete++;
                        var subStr = string.Empty;
                        for (int i = newFormattedString.Spans.Count; i > 0 && nbCharDelete > 0 ; i--)
                        {
                            subStr = newFormattedString.Spans[i-1].Text;
                            if (subStr.Length > nbCharDelete)
                            {
                                subStr = TruncateText(subStr, nbCharDelete);
                                nbCharDelete = 0;
                                newFormattedString.Spans[i - 1].Text = subStr;
                            }
                            else
                            {
                                nbCharDelete -= subStr.Length;
                                newFormattedString.Spans.RemoveAt(i - 1);
                            }
                        }
                    }
                    // Converts the rebuilt spans back to Android text with the element's Forms
                    // font and text colour.
                    Control.TextFormatted = newFormattedString.ToAttributed(FormsObject.GetFormsFont(), Element.TextColor, Control);
                }
                else 
                {
                    // Text is only reassigned when it is truncated or differs, which avoids
                    // needless resets of the control.
                    if(nbCharDelete > 0)
                        Control.Text = TruncateText(text, nbCharDelete);
                    else if (Control.Text != text)
                        Control.Text = text;

                    // The paint's size value is applied in scaled pixels.
                    Control.SetTextSize(ComplexUnitType.Sp, _textPaint.TextSize);
                }
            });
        }

        /// <summary>
        /// Truncate the text removing characters in excess.
        /// </summary>
        /// <param name="text">Text that needs to be truncated.</param>
        /// <param name="troncateLenght">Number of characters that we want to remove.</param>
        private string TruncateText(string text, int troncateLenght)
        {
            // For example, "Hello" with 2 keeps 5-2-1=2 characters and gives "He...". When fewer
            // than one character would remain, it returns an empty string.
            if ((text.Length - troncateLenght - 1) < 0)
                return "";

            return text.Substring(0, (text.Length - troncateLenght - 1)) + TRUNCATE_SUFFIX;
        }

        /// <summary>
        /// Change the MaxLines label's property.
        /// </summary>
        private void SetControlMaxLines(int maxLines)
        {
            Context.GetActivity().RunOnUiThread(() =>
            {
                // A limit of 0 means unlimited lines.
                if (maxLines == 0)
                {
                    maxLines = Int32.MaxValue;
                }
                else if (Element.LineBreakMode == LineBreakMode.HeadTruncation)
                {
                    Element.LineBreakMode = LineBreakMode.NoWrap;
                }

                Control.SetMaxLines(maxLines);
            });
        }

        /// <summary>
        /// Update text area when the font size is modified.
        /// </summary>
        /// <param name="child">Font size's Listener.</param>
        public override void ChildDrawableStateChanged(global::Android.Views.View child)
        {
            base.ChildDrawableStateChanged(child);

            // Assigning the current text back makes the TextView set it again. Formatted text is
            // preferred when present, so spans are kept.
            if (Control.TextFormatted != null)
            {
                Control.TextFormatted = Control.TextFormatted;
            }
            else
            {
                Control.Text = Control.Text;
            }
        }
    }
}
