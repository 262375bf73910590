/*
 * Replaces gender choice markers such as {M:he|F:she} with the option that matches a gender
 * parameter. Format runs the regex over the text and hands every match to a single substitutor,
 * which consumes parameters in order, so the n-th marker uses the n-th parameter. A parameter may
 * be a char or string 'M' or 'F', an int 0 or 1, or a bool where true means female. Other values
 * of those types count as Unknown; other types, and running out of parameters, throw
 * UnsupportedParameterizationException.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace NormeZo.Utils.Formaters
{
	public static class GenderStringFormatter
	{
		/// <summary>
		/// Matches braces holding one to three options separated by '|', each beginning with M, F
		/// or U and a colon.
		/// </summary>
		static readonly string GENDER_PATTERN_REGEX = @"{(?:([MFU]:[^\|]*?)(?:\|([MFU]:[^\|]*?))?)(?:\|([MFU]:[^\|]*?))?}";

		class GenderStringSubstitutor
		{
			public object[] _genderParams;
			int _paramIndex;

			public GenderStringSubstitutor(object[] genrerParams)
			{
				_genderParams = genrerParams;
			}

			public string Substitute(Match match)
			{
				if (_genderParams == null || _paramIndex >= _genderParams.Length)
				{
					throw new UnsupportedParameterizationException("Not enough parameters passed as arguments");
				}

				var gender = EvaluateGenderForParam(_genderParams[_paramIndex++]);
				// Strips the braces and splits on '|', and the first span whose letter gives the
				// same gender wins; for example, {M:he|F:she} with 'F' yields "she". With no
				// match, such as an Unknown parameter and no U span, the marker becomes empty.
				var spans = match.Value.Substring(1, match.Value.Length - 2).Split('|');
				var selected = spans.FirstOrDefault(span => IsGenderMatchingSpan(span, gender));
				return ExtractSpanValue(selected);
			}

			enum InternalGender
			{
				Male = 0,
				Female = 1,
				Unknown = 2
			}


			InternalGender EvaluateGenderForParam(object genderParam)
			{
				if (genderParam is char charValue)
				{
					switch (charValue)
					{
						case 'F':
							return InternalGender.Female;
						case 'M':
							return InternalGender.Male;
						default:
							return InternalGender.Unknown;
					}
				}

				if (genderParam is string stringValue)
				{
					switch (stringValue)
					{
						case "F":
							return InternalGender.Female;
						case "M":
							return InternalGender.Male;
						default:
							return InternalGender.Unknown;
					}
				}

				if (genderParam is int intValue)
				{
					switch (intValue)
					{
						case 0:
							return InternalGender.Male;
						case 1:
							return InternalGender.Female;
						default:
							return InternalGender.Unknown;
					}
				}

				if (genderParam is bool boolValue)
				{
					return boolValue ? InternalGender.Female : InternalGender.Male;
				}

				throw new UnsupportedParameterizationException($"Cannot evaluate param '{genderParam}' as gender");
			}

			bool IsGenderMatchingSpan(string genderSpan, InternalGender gender)
			{
				var spanGender = EvaluateGenderForParam(genderSpan[0]);
				return gender == spanGender;
			}

			string ExtractSpanValue(string span)
			{
				if (span == null)
				{
					return String.Empty;
				}

				return span.Substring(2);
			}
		}

		public static string Format(string text, params object[] parameters)
		{
			var substitutor = new GenderStringSubstitutor(parameters);
			return Regex.Replace(text, GENDER_PATTERN_REGEX, new MatchEvaluator(substitutor.Substitute));
		}
	}
}
