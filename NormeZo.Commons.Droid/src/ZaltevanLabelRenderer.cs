using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using NormeZo.Commons.Components;
using NormeZo.Commons.Droid.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace NormeZo.Commons.Droid.Components
{
	/// <summary>
	/// Xamarin.Forms Label render extended
	/// </summary>
	public class ZaltevanLabelRenderer : Xamarin.Forms.Platform.Android.LabelRenderer
	{
		private const string TRONCATE_SUFFIX = "...";

		private const float _step = 1f;
		/// <summary>
		/// Lower bound for shrinking; the loop stops once the text size reaches it.
		/// </summary>
		private double _minimumFontSize;
		/// <summary>
		/// Starting size for shrinking, refreshed whenever the element font size changes.
		/// </summary>
		private double _maximumFontSize;
		private bool _adjustsFontSizeToFitWidth;

		private Paint _textPaint;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:NormeZo.Commons.Droid.Components.ZaltevanLabelRenderer"/> class.
		/// </summary>
		public ZaltevanLabelRenderer()
		{
		}

		/// <summary>
		/// Raises the element changed event.
		/// </summary>
		/// <param name="e">E.</param>
		protected override void OnElementChanged(Xamarin.Forms.Platform.Android.ElementChangedEventArgs<Xamarin.Forms.Label> e)
		{
			base.OnElementChanged(e);
			if (Element != null)
			{
				// Init auto size according to forms element properties
				InitializeAutoSize();
				// Init line spacing according to forms element properties
				UpdateLineSpacing();
				// Init underline according to forms element properties
				UpdateUnderline();
			}
		}

		private void InitializeAutoSize()
		{
			_textPaint = new Paint();
			_minimumFontSize = FormsObject.MinimumFontSize;
			_maximumFontSize = FormsObject.FontSize;
			// A MaxLines of 0 is treated as no line limit.
			SetControlMaxLines(FormsObject.MaxLines);
			_adjustsFontSizeToFitWidth = FormsObject.AutoResizeFont;
			UpdateSizeToFit();
		}

		/// <summary>
		/// Raises the element property changed event.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">E.</param>
		protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			if (e.PropertyName.Equals(ZaltevanLabel.LineHeightProperty.PropertyName))
			{
				// Forms element line spacing has changed, adapt the control
				UpdateLineSpacing();
			}
			else if (e.PropertyName.Equals(ZaltevanLabel.TextUnderlinedProperty.PropertyName) || e.PropertyName.Equals(Label.TextProperty.PropertyName) || e.PropertyName.Equals(Label.FormattedTextProperty.PropertyName))
			{
				// Forms element underline has changed, adapt the control
				UpdateUnderline();
				// The text changed, so the fit has to be measured again with the new content.
				UpdateSizeToFit();
			}
			else if (e.PropertyName.Equals(Label.FontSizeProperty.PropertyName))
			{
				_maximumFontSize = FormsObject.FontSize;
				UpdateSizeToFit();
			}
			else if (e.PropertyName.Equals(ZaltevanLabel.AutoResizeFontProperty.PropertyName))
			{
				// Forms element autoresizefont has changed, adapt the control
				_adjustsFontSizeToFitWidth = FormsObject.AutoResizeFont;
				UpdateSizeToFit();
			}
			else if (e.PropertyName.Equals(ZaltevanLabel.MinimumFontSizeProperty.PropertyName))
			{
				_minimumFontSize = FormsObject.MinimumFontSize;
				UpdateSizeToFit();
			}
			else if (e.PropertyName.Equals(ZaltevanLabel.MaxLinesProperty.PropertyName))
			{
				SetControlMaxLines(FormsObject.MaxLines);
				Xamarin.Forms.Device.BeginInvokeOnMainThread(UpdateSizeToFit);
			}
			else if (e.PropertyName.Equals(VisualElement.WidthProperty.PropertyName) || e.PropertyName.Equals(Label.FontSizeProperty.PropertyName) || e.PropertyName.Equals(Label.FontProperty.PropertyName))
			{
				UpdateSizeToFit();
			}
		}

		/// <summary>
		/// Update size to fit.
		/// </summary>
		private void UpdateSizeToFit()
		{
			if (_adjustsFontSizeToFitWidth)
			{
				// Element width is in dp and is rounded to an int; a width of 0 or less skips the
				// fit.
				UpdateFontSizeToFitWidth(Element.FormattedText != null ? Element.FormattedText.ToString() : Element.Text, Convert.ToInt32(Element.Width));
			}
		}

		/// <summary>
		/// Updates the line spacing.
		/// </summary>
		private void UpdateLineSpacing()
		{
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{

				// LineHeight is in dp and is scaled to pixels before being compared with the
				// control's own line height.
				var lineHeight = FormsObject.LineHeight * Resources.DisplayMetrics.Density;
				// Spacing is only ever increased; a requested height at or below the natural line
				// height leaves the control unchanged.
				if (lineHeight > 0 && lineHeight > Control.LineHeight)
					//the add is due to addition of exceeded height by text above and bellow the font baseline
					Control.SetLineSpacing(lineHeight - Control.LineHeight
						//this multiplier is meant to be default value of 1, added due to inconsistency of the xamarin forms api
						, 1f);
			});
		}

		/// <summary>
		/// Updates the underline.
		/// </summary>
		private void UpdateUnderline()
		{
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				if (FormsObject.TextUnderlined && FormsObject.Text != null)
				{
					var android = new SpannableString(FormsObject.Text);
					// The span covers the whole text; this replaces any text already set on the
					// control.
					android.SetSpan(new UnderlineSpan(), 0, android.Length(), 0);
					Control.TextFormatted = android;
				}
				else if (!FormsObject.TextUnderlined && FormsObject.Text != null)
				{
					Control.Text = FormsObject.Text;
				}
			});
		}

		/// <summary>
		/// Updates the size of the font to fit width.
		/// </summary>
		/// <returns>The font size to fit width.</returns>
		/// <param name="text">Text.</param>
		/// <param name="textWidth">Text width.</param>
		private void UpdateFontSizeToFitWidth(string text, int textWidth)
		{
			if (textWidth <= 0 || string.IsNullOrWhiteSpace(text))
			{
				return;
			}

			var maxWidth = textWidth;

			// A copy of the control's paint is used for measuring, so trying sizes never touches
			// the displayed text.
			this._textPaint.Set(Control.Paint);

			// With formatted text, only the first span's font and size are used to measure the
			// whole string.
			if (Element.FormattedText != null && Element.FormattedText.Spans != null && Element.FormattedText.Spans.Count > 0)
			{
				Span firstSpan = Element.FormattedText.Spans[0];

				this._textPaint.SetTypeface(Typeface.Create(firstSpan.FontFamily, FontUtils.GetTypeFaceStyle(firstSpan.FontAttributes)));
				this._textPaint.TextSize = (float)firstSpan.FontSize;

			}
			else
			{
				this._textPaint.TextSize = (float)_maximumFontSize;
			}

			var alignment = Android.Text.Layout.Alignment.AlignNormal;
			if (Control.Layout != null)
			{
				alignment = Control.Layout.GetAlignment();
			}

            var headerLayout = new StaticLayout(text, new TextPaint(this._textPaint), maxWidth, alignment, Control.LineSpacingMultiplier, Control.LineSpacingExtra, false);

            // Shrinks 1 unit per pass and relays out until the text fits MaxLines or reaches the
            // minimum size.
            while (headerLayout.LineCount > Control.MaxLines && this._textPaint.TextSize > _minimumFontSize)
			{
				this._textPaint.TextSize--;

				headerLayout = new StaticLayout(text, new TextPaint(this._textPaint), maxWidth, alignment, Control.LineSpacingMultiplier, Control.LineSpacingExtra, false);
			};

			// We have reached our minimum font size. If it STILL doesn't fit, we must troncate it.
			int nbCharDelete = 0;
			// Still too many lines at the minimum size, so characters are cut from the end until
			// the ellipsized text fits.
			if (headerLayout.LineCount > Control.MaxLines)
			{
				nbCharDelete++;
				while (headerLayout.LineCount > Control.MaxLines)
				{
					headerLayout = new StaticLayout(TroncateText(text, nbCharDelete), new TextPaint(this._textPaint), maxWidth, alignment, Control.LineSpacingMultiplier, Control.LineSpacingExtra, false);
					// After the loop the count is one past the number that made the text fit.
					nbCharDelete++;
				}
			}

			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				if (Element.FormattedText != null && Element.FormattedText.Spans != null && Element.FormattedText.Spans.Count > 0)
				{
					Xamarin.Forms.FormattedString newFormattedString = new Xamarin.Forms.FormattedString();

					foreach (Span span in Element.FormattedText.Spans)
					{
						newFormattedString.Spans.Add(new Span
						{
							ForegroundColor = span.ForegroundColor,
							BackgroundColor = span.BackgroundColor,
							FontAttributes = span.FontAttributes,
							FontSize = this._textPaint.TextSize,
							FontFamily = span.FontFamily,
							Text = span.Text
						});
					}

					if (nbCharDelete > 0)
					{

						// One more character is removed on the span path than on the plain text
						// path.
						nbCharDelete++;
						string textBeingTroncated = string.Empty;

						// Start on the last span and move backwards
						for (int i = newFormattedString.Spans.Count; i > 0 && nbCharDelete > 0; i--)
						{

							textBeingTroncated = newFormattedString.Spans[i - 1].Text;
							if (textBeingTroncated.Length > nbCharDelete)
							{
								textBeingTroncated = TroncateText(textBeingTroncated, nbCharDelete);
								nbCharDelete = 0;
								newFormattedString.Spans[i - 1].Text = textBeingTroncated;
							}
							else
							{
								nbCharDelete -= textBeingTroncated.Length;
								newFormattedString.Spans.RemoveAt(i - 1);
							}
						}
					}

					Control.TextFormatted = newFormattedString.ToAttributed(Element.Font, Element.TextColor, Control);
				}
				else
				{
					if (nbCharDelete > 0)
					{
						Control.Text = TroncateText(text, nbCharDelete);
					}
					else if (Control.Text != text)
					{
						Control.Text = text;
					}
					// Otherwise, just set the size in the control's Label and we are done
					Control.SetTextSize(ComplexUnitType.Sp, this._textPaint.TextSize);
				}

			});
		}

		/// <summary>
		/// Trencate the Text using Ellipsized TRONCATE_SUFFIX ('...') to the end, adding AT LEAST the Ellipsis.
		/// </summary>
		/// <returns>The text as a string.</returns>
		/// <param name="text">The text.</param>
		/// <param name="troncateLenght">The lenght to troncate. This enables you to make room for the ellipses ('...') to be added.</param>
		private string TroncateText(string text, int troncateLenght)
		{
			// Removes troncateLenght plus one characters before adding the suffix; e.g. "abcdefgh"
			// with 2 gives "abcde...".
			return text.Substring(0, text.Length - (troncateLenght + 1)) + TRONCATE_SUFFIX;
		}

		/// <summary>
		/// Gets the forms object.
		/// </summary>
		/// <value>The forms object.</value>
		private ZaltevanLabel FormsObject
		{
			get
			{
				return (ZaltevanLabel)Element;
			}
		}

		/// <summary>
		/// Sets the control max lines.
		/// </summary>
		/// <param name="maxLines">Max lines.</param>
		private void SetControlMaxLines(int maxLines)
		{
			Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
			{
				if (maxLines == 0)
				{
					// Android has no "no limit" value of 0 here, so int.MaxValue stands for
					// unlimited lines.
					maxLines = int.MaxValue;
				}
				Control.SetMaxLines(maxLines);
			});
		}
	}
}
