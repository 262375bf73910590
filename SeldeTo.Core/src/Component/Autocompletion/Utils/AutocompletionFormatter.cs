/*
 * Builds styled text for a suggestion made of a location name and an optional post code. When bold
 * is on, the first match of the search text in each part gets MatchFont and everything else gets
 * NoMatchFont. Matching compares normalized copies of both strings, using the identity function
 * when no normalizer is given.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace SeldeTo.Core.Component.Autocompletion.Utils
{
	public class AutocompletionFormatter : IAutompletionFormatter
	{
		public Func<string, string> NormalizerDelegate = null;

		public AutocompletionFormatter(Func<string, string> normalizer)
		{
			PrimaryTextColor = Color.Default;
			SecondaryTextColor = Color.Default;
			FontSize = 0;
			NoMatchFont = string.Empty;
			MatchFont = string.Empty;
			WithBold = true;
			// A null normalizer falls back to NormalizeNone, so HighlightText can call the
			// delegate without a null check.
			NormalizerDelegate = normalizer ?? NormalizeNone;
		}

		public Color PrimaryTextColor { get; set; }

		public Color SecondaryTextColor { get; set; }

		public double FontSize { get; set; }

		public string NoMatchFont { get; set; }

		public string MatchFont { get; set; }

		public bool WithBold { get; set; }

		/// <summary>
		/// With WithBold on, the ", " separator also goes through HighlightText, so a search text
		/// containing a comma can highlight it. With WithBold off, everything is plain NoMatchFont
		/// text.
		/// </summary>
		public FormattedString Format(string locationName, string postCode, string highlight)
		{
			var formattedString = new FormattedString ();
			if (WithBold) {
				foreach(var span in HighlightText(locationName, highlight, PrimaryTextColor))
					formattedString.Spans.Add(span);
				if (!string.IsNullOrWhiteSpace(postCode)) {
					foreach(var span in HighlightText(", ", highlight, SecondaryTextColor))
						formattedString.Spans.Add(span);
					foreach(var span in HighlightText(postCode, highlight, SecondaryTextColor))
						formattedString.Spans.Add(span);
				}
			} else {
                formattedString.Spans.Add(GetSpanFromSubString(locationName, 0, locationName.Length, PrimaryTextColor, FontSize, NoMatchFont));
				if (!string.IsNullOrWhiteSpace(postCode)) {
					string str = string.Format(", {0}", postCode);
					formattedString.Spans.Add(GetSpanFromSubString(str, 0, str.Length, SecondaryTextColor, FontSize, NoMatchFont));
				}
			}
			return formattedString;
		}

		/// <summary>
		/// Finds the first match by comparing normalized text, then cuts the raw source at that
		/// index. The normalizer must therefore keep string lengths. Example: source "Berlin" with
		/// highlight "er" gives index 1 and the spans "B", "er" (MatchFont) and "lin". A null,
		/// empty or whitespace-only source returns no spans. A whitespace-only highlight, or no
		/// match, yields one plain span.
		/// </summary>
		IList<Span> HighlightText(string source, string highlight, Color textColor)
		{
			var spans = new List<Span> ();
			var startHightlight = -1;
			if (string.IsNullOrWhiteSpace(source))
				return spans;

			if (highlight != null) {
				startHightlight = NormalizerDelegate (source).IndexOf(NormalizerDelegate (highlight));
			}

			if (string.IsNullOrWhiteSpace(highlight) || startHightlight < 0) {
		        spans.Add(GetSpanFromSubString(source, 0, source.Length, textColor, FontSize, NoMatchFont));
				return spans;
			}
			var hightlightedText = NormalizerDelegate (highlight);
			// A match at index 0 adds no leading span, and one ending at the source's end adds no
			// trailing span.
			if (startHightlight != 0)
				spans.Add (GetSpanFromSubString(source, 0, startHightlight, textColor, FontSize, NoMatchFont));
			spans.Add (GetSpanFromSubString(source, startHightlight, hightlightedText.Length, textColor, FontSize, MatchFont));
			if (startHightlight + hightlightedText.Length < source.Length)
				spans.Add (GetSpanFromSubString(source, startHightlight + hightlightedText.Length, source.Length - (startHightlight + hightlightedText.Length), textColor, FontSize, NoMatchFont));

			return spans;
		}

        Span GetSpanFromSubString(string source, int startIndex, int length, Color foreground, double size, string fontFamily)
		{
			return new Span { Text = source.Substring(startIndex, length), ForegroundColor = foreground, FontSize = size, FontFamily = fontFamily };
		}

		string NormalizeNone(string s)
		{
			return s;
		}
	}
}
