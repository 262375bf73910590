/*
 * Formats text in two passes. First, each conditional block is replaced by the branch whose value
 * equals a parameter's string form. Then String.Format fills ordinary {n} placeholders using all
 * parameters. A block tests the first parameter unless it starts with an index prefix, as in
 * {2:if...}. For example, Format("{if1:one file|else:{0} files}", 3) picks the else branch and
 * yields "3 files".
 */
using System;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;

namespace NormeZo.Utils.Formaters
{
	public static class ParameterizedStringFormater
	{
		/// <summary>
		/// Matches a brace block that starts with optional digit-colon prefixes and then 'if', and
		/// allows one level of inner braces, so branches may hold placeholders like {0}.
		/// </summary>
		static readonly string KEYS_SPLITER_REGEX = @"{(?:[0-9]:)*if(?:[^}{]+|{(?:[^}{]+)*})*}";

		static readonly string LEFT_KEYS_MARK = "{";
		static readonly string RIGHT_KEYS_MARK = "}";

		static readonly char KEYS_INTERNAL_SEPARATOR = '|';

		static readonly char KEY_VALUE_SEPARATOR = ':';

		static readonly string IF_CONDITION = "if";

		static readonly string ELSE_CONDITION = "else";

		public static string Format(string text, params object[] parameters)
		{
			string keyTemp = FormatStringWithConditionalParameter(text, parameters);
			return ApplyParameters(keyTemp, parameters);
		}

		static string FormatStringWithConditionalParameter(string text, object[] parameters)
		{
			var mathes = Regex.Matches(text, KEYS_SPLITER_REGEX);
			foreach (Match match in mathes)
			{
				string keyReplacement = FormatKeyField(match.Value, parameters);
				// Replace swaps every occurrence of the same block text, so identical blocks are
				// resolved together.
				text = text.Replace(match.Value, keyReplacement);
			}
			return text;
		}

		static string FormatKeyField(string originalKeysListString, object[] parameters)
		{
			if (parameters == null || parameters.Length == 0)
			{
				throw new FormatException(string.Format("String '{0}', needs at least one parameter", originalKeysListString));
			}

			string keysListString = originalKeysListString.Substring(LEFT_KEYS_MARK.Length, originalKeysListString.Length - RIGHT_KEYS_MARK.Length - LEFT_KEYS_MARK.Length);
			string defaultString = keysListString;

			string param = parameters[0].ToString();
			// Splitting on ':if' separates an index prefix: '2:if0:none|else:some' gives '2' and
			// '0:none|else:some'. The code then puts 'if' back, so both forms parse alike below.
			string[] parserPrecondition = keysListString.Split(new string[] { KEY_VALUE_SEPARATOR + IF_CONDITION }, StringSplitOptions.None);
			if (parserPrecondition.Length == 2)
			{
				string prmIndexStr = parserPrecondition[0].Replace(KEY_VALUE_SEPARATOR.ToString(), "");
				int prmIndex;
				if (Int32.TryParse(prmIndexStr, out prmIndex))
				{
					if (prmIndex >= parameters.Length)
					{
						throw new FormatException(string.Format("String '{0}', parameter '{1}' not found", originalKeysListString, prmIndex));
					}

					param = parameters[prmIndex].ToString();
					defaultString = IF_CONDITION + parserPrecondition[1];

				}
				else
				{
					throw new FormatException(string.Format("String '{0}', parameter '{1}' isn't a number", originalKeysListString, prmIndexStr));
				}
			}

			string[] keysList = defaultString.Split(KEYS_INTERNAL_SEPARATOR);
			return SelectValue(keysList, param);
		}

		static string SelectValue(string[] keysList, string parameter)
		{
			string nomattchDefautValue = "";
			foreach (string item in keysList)
			{
				// Each branch splits at its first colon only, so branch text may itself contain
				// colons. A non-else branch matches when its condition, with 'if' removed, equals
				// the parameter string exactly; otherwise the last else branch, or an empty
				// string, is returned.
				string[] splitedItem = item.Split(new char[] { KEY_VALUE_SEPARATOR }, 2);
				if (splitedItem[0] != ELSE_CONDITION)
				{
					string condition = splitedItem[0].Replace(IF_CONDITION, "");
					if (condition == parameter)
					{
						return splitedItem[1];
					}
				}
				else
				{
					nomattchDefautValue = splitedItem[1];
				}
			}
			return nomattchDefautValue;
		}

		static string ApplyParameters(string key, params object[] parameters)
		{
			try
			{
				return String.Format(key, parameters);
			}
			catch (System.FormatException e)
			{
				throw new FormatException(string.Format("Format exception for '{0}'", key), e);
			}

		}
	}

	[Serializable]
	public class UnsupportedParameterizationException : Exception
	{
		public UnsupportedParameterizationException(string message) : base(message)
		{
		}

		protected UnsupportedParameterizationException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}
	}
}
