using System;
using System.Text.RegularExpressions;
namespace NormeZo.Utils.Extensions.Strings
{
    /// <summary>
    /// Holds one regex pattern and its replacement. PrettierText applies rules in array order, each
    /// to the output of the one before, so reordering rules changes the result.
    /// </summary>
    public struct ReplacementRule
    {
        private const string RG_Character = @"\p{L}|\p{N}|\p{P}|\x20";         // Character wildcard.
        private const string NonWhiteSpaceCharacter = @"\S";                   // Character wildcard.
        private const string UppercaseCharacter = @"\p{Lu}";                   // Uppercase letter.
        private const string LowercaseCharacter = @"\p{Ll}";                   // Lowercase letter.

        /// <summary>
        /// The lazy quantifier still needs at least two spaces, so a single space between words is
        /// never turned into a line break.
        /// </summary>
        private const string TwoOrMoreSpaces = @"\x20{2,}?"; //Character 0x20 = Space, Quantifier is two or more times (lazy).

        public string pattern { get; }
        public string replacement { get; }

        public ReplacementRule(string pattern, string replacement)
        {
            this.pattern = pattern;
            this.replacement = replacement;
        }
        /* Character List: https://www.regular-expressions.info/unicode.html
         * 
         * \p{L} – any kind of letter from any language.
         * \p{N} - numeric letter from any language.
         * \p{P} - any kind of punctuation character.
         * \p{Xan} - any alphabetical or numeric character in Latin script.
         * \p{Lu} - uppercase letter that has a lowercase variant.
         * \p{Ll} - lowercase letter that has an uppercase variant
         * \p{Lt} - is a titlecase letter (the combined character consisting of two letters, the first capitalized, as in \p{Lj} (U+01C8?U+01CA)
         * 
         */

        public static readonly ReplacementRule[] defaultRules =
        {
            new ReplacementRule(@"("+RG_Character+")- ", "$1\n- "),                    // Match any type of a to z, A to Z, Digits#, punctuation and space follows: "[a-zA-Z0-9,.-]- "
            new ReplacementRule(@"("+RG_Character+@")\* ", "$1\n* "),                   // Match any type of a to z, A to Z, Digits with punctuation and space follows: "[a-zA-Z0-9,.-]* "
            new ReplacementRule("("+LowercaseCharacter+")("+UppercaseCharacter+")", "$1\n$2"),      // Match between examples: "startOfWord..endOfWord", "abcAbc", "ScandinavianÆ/Ø/Å", "абрАбр"
            new ReplacementRule("\\.([A-Z])", ".\n$1"),                    // Match example: ".Abc"
            new ReplacementRule("("+NonWhiteSpaceCharacter+")"+TwoOrMoreSpaces+"("+NonWhiteSpaceCharacter+")", "$1\n$2") // Match any type of: "a \x20{2, } b"
        };
    }

    public static class StringPrettierTextExtension
    {
        private static string ReplacePatternInText(string pattern, string text, string replacement)
        {
            Regex regex = new Regex(pattern);
            return regex.Replace(text, replacement);
        }

        /// <summary>
        /// Null, empty or whitespace-only input comes back unchanged. A null rule array means the
        /// default rules are used.
        /// </summary>
        public static string PrettierText(this string baseString,  ReplacementRule[] replacementRules = null)
        {
            if(string.IsNullOrWhiteSpace(baseString))
            {
                return baseString;
            }

            if(replacementRules == null)
            {
                replacementRules = ReplacementRule.defaultRules;
            }

            string prittyText = baseString;
            foreach (var rule in replacementRules)
            {
                // A new Regex is built for every rule on every call. An invalid pattern throws
                // ArgumentException here.
                prittyText = ReplacePatternInText(rule.pattern, prittyText, rule.replacement);
            }
       
            return prittyText;
        }
    }
}
