/*
 * Keeps an Entry's text matching RegexPattern. While the behavior is attached, each text change is
 * tested against the pattern, and a value that does not match is replaced by the text the Entry
 * held before the change.
 */
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Behaviors
{
    public class RegexValidator : Behavior<Entry>
    {
        public static readonly BindableProperty RegexPatternProperty =
            BindableProperty.Create(nameof(RegexPattern),
                                    typeof(string),
                                    typeof(RegexValidator),
                                    string.Empty,
                                    BindingMode.OneWay);

        public string RegexPattern
        {
            get => (string)GetValue(RegexPatternProperty);
            set => SetValue(RegexPatternProperty, value);
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += HandleOnBindableTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= HandleOnBindableTextChanged;
        }

        private void HandleOnBindableTextChanged(object sender, TextChangedEventArgs args)
        {
            if (sender is Entry entry && args.NewTextValue != null)
            {
                // Regex.Match succeeds when any part of the text matches, so only an anchored
                // pattern constrains the whole value.
                Match match = Regex.Match(args.NewTextValue, RegexPattern);
                if (!match.Success)
                {
                    // Writing Text back raises TextChanged again, so the restored text is checked
                    // against the pattern in turn.
                    entry.Text = args.OldTextValue;
                }
            }
        }
    }
}
