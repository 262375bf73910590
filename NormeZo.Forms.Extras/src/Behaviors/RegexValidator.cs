/*
 * Validates an Entry's text against RegexPattern, reports the outcome through the read-only
 * IsValid and ShowMessage properties, and recolors the text. Every text change recomputes IsValid:
 * a valid value clears ShowMessage and paints ValidColor, while an invalid one only turns
 * ValidColor text back to the color captured at attach time, so no error color appears while
 * typing. Losing focus recomputes IsValid, sets ShowMessage to its inverse and paints ValidColor
 * or ErrorColor. Subclasses change the rule by overriding IsValidText, which every path calls.
 */
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Behaviors
{
    public class RegexValidator : Behavior<Entry>
    {
        private static readonly BindablePropertyKey IsValidPropertyKey
            = BindableProperty.CreateReadOnly(nameof(IsValid), typeof(bool), typeof(RegexValidator), false);

        public static readonly BindableProperty IsValidProperty
            = IsValidPropertyKey.BindableProperty;

        public bool IsValid
        {
            get => (bool) GetValue(IsValidProperty);
            private set => SetValue(IsValidPropertyKey, value);
        }

        private static readonly BindablePropertyKey ShowMessagePropertyKey
            = BindableProperty.CreateReadOnly(nameof(ShowMessage), typeof(bool), typeof(RegexValidator), false);

        public static readonly BindableProperty ShowMessageProperty
            = ShowMessagePropertyKey.BindableProperty;

        public bool ShowMessage
        {
            get => (bool) GetValue(ShowMessageProperty);
            private set => SetValue(ShowMessagePropertyKey, value);
        }

        public static readonly BindableProperty RegexProperty
            = BindableProperty.Create(nameof(RegexPattern), typeof(string), typeof(RegexValidator), string.Empty);

        public string RegexPattern
        {
            get => (string) GetValue(RegexProperty);
            set => SetValue(RegexProperty, value);
        }

        public static readonly BindableProperty ValidColorProperty
            = BindableProperty.Create(nameof(ValidColor), typeof(Color), typeof(RegexValidator), Color.Green);

        /// <summary>
        /// Gets or sets the text color when the entry's text value is valid
        /// </summary>
        /// <value>The valid color.</value>
        public Color ValidColor
        {
            get => (Color) GetValue(ValidColorProperty);
            set => SetValue(ValidColorProperty, value);
        }

        public static readonly BindableProperty ErrorColorProperty
            = BindableProperty.Create(nameof(ErrorColor), typeof(Color), typeof(RegexValidator), Color.Red);

        /// <summary>
        /// Gets or sets the text color when the entry's text value is invalid.
        /// </summary>
        /// <value>The invalid color.</value>
        public Color ErrorColor
        {
            get => (Color) GetValue(ErrorColorProperty);
            set => SetValue(ErrorColorProperty, value);
        }

        /// <summary>
        /// The entry's text color at attach time, restored when text that was shown as valid
        /// becomes invalid while typing.
        /// </summary>
        private Color _defaultColor;

        protected override void OnAttachedTo(Entry bindable)
        {
            // Sets IsValid from the initial text without changing colors or ShowMessage.
            IsValid = IsValidText(bindable.Text);
            _defaultColor = bindable.TextColor;
            bindable.Unfocused += HandleOnBindableUnfocused;
            bindable.TextChanged += HandleOnBindableTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.Unfocused -= HandleOnBindableUnfocused;
            bindable.TextChanged -= HandleOnBindableTextChanged;
        }

        internal virtual bool IsValidText(string text)
        {
            // Null text is always invalid here. Regex.Match searches the whole text, so a pattern
            // without ^ and $ accepts text that only contains a match; for example, the pattern \d
            // accepts "a1".
            return text != null && Regex.Match(text, RegexPattern).Success;
        }

        void UpdateTextColor(object sender, Color color)
        {
            var entry = (Entry)sender;
            entry.TextColor = color;
        }

        void HandleOnBindableUnfocused(object sender, FocusEventArgs e)
        {
            var entry = (Entry)sender;
            var isValid = IsValidText(entry.Text);
            IsValid = isValid;
            ShowMessage = !isValid;

            var color = isValid ? ValidColor : ErrorColor;
            UpdateTextColor(sender, color);
        }

        void HandleOnBindableTextChanged(object sender, TextChangedEventArgs e)
        {
            var isValid = IsValidText(e.NewTextValue);
            IsValid = isValid;

            if (isValid)
            {
                ShowMessage = false;
                UpdateTextColor(sender, ValidColor);
            }
            else if (((Entry)sender).TextColor == ValidColor)
            {
                // Invalid input only undoes a valid color, so red text set by an earlier unfocus
                // stays red until the text becomes valid or focus is lost again.
                UpdateTextColor(sender, _defaultColor);
            }
        }
    }
}
