/*
 * Keeps RegexValidator's coloring and flags, but treats any text with a non-whitespace character
 * as valid and ignores RegexPattern.
 */
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Behaviors
{
    public class NotEmptyValidator : RegexValidator
    {
        public NotEmptyValidator()
        {
        }

        internal override bool IsValidText(string text)
        {
            return !string.IsNullOrWhiteSpace(text);
        }
    }
}
