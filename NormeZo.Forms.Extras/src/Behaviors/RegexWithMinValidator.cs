/*
 * Adds a lower bound to RegexValidator: text must pass the pattern and also parse as an int that
 * is at least MinValue, which is 0 until set.
 */
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Behaviors
{
    public class RegexWithMinValidator : RegexValidator
    {
        public static readonly BindableProperty MinValuePropertyKey = BindableProperty.Create(nameof(MinValue), typeof(int), typeof(RegexWithMinValidator));

        public int MinValue
        {
            get => (int) GetValue(MinValuePropertyKey);
            set => SetValue(MinValuePropertyKey, value);
        }

        internal override bool IsValidText(string text)
        {
            if (!base.IsValidText(text))
                return false;

            // Text that matches but does not fit an int, such as a twelve-digit number, fails
            // here. For example, "12" with MinValue 20 is invalid.
            var validMatch = int.TryParse(text, out var number);
            return validMatch && number >= MinValue;
        }
    }
}
