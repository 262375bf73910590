using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Behaviors
{
    /// <summary>
    /// Validates the pattern of input and passes a valid Null if null
    /// </summary>
    public class RegexNullableValidator : RegexValidator
    {
        public RegexNullableValidator()
        {
        }

        /// <summary>
        /// Null text counts as valid here, unlike the base class, where null is always invalid.
        /// </summary>
        internal override bool IsValidText(string text)
        {
            return text is null || Regex.Match(text, RegexPattern).Success;
        }
    }
}
