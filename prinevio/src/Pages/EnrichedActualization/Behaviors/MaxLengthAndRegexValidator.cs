/*
 * Checks text typed into a bound input view against a regex pattern and a maximum length, both
 * exposed as bindable properties. When new text fails either check, the change handler puts the
 * previous text back, so an invalid edit does not stay in the field.
 */
using System.Text.RegularExpressions;
using SeldeTo.DesignSystem.Components.InputFields.Validators;
using NormeZo.Forms.Extras.Extensions.String;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.EnrichedActualization.Behaviors
{
    public class MaxLengthAndRegexValidator : DSInputViewValidator
    {
        public static readonly BindableProperty RegexPatternProperty =
            BindableProperty.Create(nameof(RegexPattern), typeof(string), typeof(MaxLengthAndRegexValidator), string.Empty, BindingMode.TwoWay);

        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(MaxLengthAndRegexValidator), 0, BindingMode.TwoWay);

        public string RegexPattern
        {
            get => (string)GetValue(RegexPatternProperty);
            set => SetValue(RegexPatternProperty, value);
        }

        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        /// <summary>
        /// Null counts as valid. Regex.Match is unanchored, so a match anywhere is enough: the
        /// pattern \d accepts "a1b". The text must also come back unchanged from UTF16SafeSubString
        /// with MaxLength.
        /// </summary>
        internal bool IsValid(string entry)
        {
            if (entry == null)
            {
                return true;
            }

            Match reg = Regex.Match(entry, RegexPattern);
            return reg.Success && entry.UTF16SafeSubString(MaxLength) == entry;
        }

        protected override void HandleOnBindableTextChanged(object sender, TextChangedEventArgs args)
        {
            if (sender is InputView inputView && args.NewTextValue != null && !IsValid(args.NewTextValue))
            {
                inputView.Text = args.OldTextValue;
            }
        }
    }
}
