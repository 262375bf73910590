/*
 * Rejects Entry edits that make an amount too long or malformed. Each new text is unformatted by
 * AmountFieldUtils, then checked against MaxLength and against a pattern of digits with an
 * optional comma or dot and at most two decimals. Text that fails either check is replaced by the
 * previous value.
 */
using System.Text.RegularExpressions;
using prinevio.Sources.Pages.Component.Utils;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component
{
    public class AmountFieldMaxLengthValidator : Behavior<Entry>
    {
        public static readonly BindableProperty MaxLengthProperty =
            BindableProperty.Create(nameof(MaxLength),
                typeof(int),
                typeof(AmountFieldMaxLengthValidator),
                default(int),
                BindingMode.OneWay);

        public int MaxLength
        {
            get => (int)base.GetValue(MaxLengthProperty);
            set => SetValue(MaxLengthProperty, value);
        }
        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += bindable_TextChanged;
        }

        void bindable_TextChanged(object sender, TextChangedEventArgs e)
        {
            var unformattedAmount = AmountFieldUtils.UnformatAmount(e.NewTextValue);
            if (unformattedAmount != null)
            {
                // Example: "12,5" and "12." pass, while "12.345" and "1.2.3" fail. An empty amount
                // also passes.
                bool isValid = Regex.Match(unformattedAmount, @"^[0-9]*([.,][0-9]{0,2})?$").Success;

                // Because && binds tighter than ||, this reads as "too long, or invalid". With
                // MaxLength left at 0, any non-empty amount is rejected.
                if (unformattedAmount.Length > 0 && unformattedAmount.Length > MaxLength || isValid == false)
                    // Over max length or not a valid amount: restore the previous text
                    ((Entry)sender).Text = e.OldTextValue;
            }

        }
        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= bindable_TextChanged;
        }
    }
}
