/*
 * Cuts an Entry's text to MaxLength on every text change, using the UTF16SafeSubString string
 * extension, and writes the result back to the entry.
 */
using Xamarin.Forms;
using NormeZo.Forms.Extras.Extensions.String;

namespace NormeZo.Forms.Extras.Behaviors
{
    public class MaxLengthValidator : Behavior<Entry>
    {
        /// <summary>
        /// No default value is given, so MaxLength is 0 until set.
        /// </summary>
        public static readonly BindableProperty MaxLengthProperty
            = BindableProperty.Create(nameof(MaxLength), typeof(int), typeof(MaxLengthValidator));

        public int MaxLength
        {
            get => (int)GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += HandleOnBindableTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= HandleOnBindableTextChanged;
        }

        internal string SubStringIfExcessiveLength(string input)
        {
            return input.UTF16SafeSubString(MaxLength);
        }

        void HandleOnBindableTextChanged(object sender, TextChangedEventArgs e)
        {
            var output = SubStringIfExcessiveLength(e.NewTextValue);

            // A non-null result is written back even when nothing was cut; Xamarin.Forms raises
            // TextChanged only when the value differs, so this does not loop.
            if (output != null)
            {
                ((Entry)sender).Text = output;
            }
        }
    }
}
