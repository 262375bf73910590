/*
 * Shows a title and a currency-formatted amount as a reusable layout. Setting Title or Amount,
 * from code or a binding, pushes the value straight into the matching label through each
 * property's change callback. The labels come from the companion XAML, so InitializeComponent must
 * run before any callback touches them.
 */
using System.Globalization;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.BackToWorkSimulator.Result.Component
{
    public partial class BackToWorkMonetaryDetail : StackLayout
    {
        /// <summary>
        /// TwoWay is the default binding mode, so a plain binding can write a value back to the
        /// source; the callback copies each new value into the label unchanged.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(
            nameof(Title),
            typeof(string),
            typeof(BackToWorkMonetaryDetail),
            null,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((BackToWorkMonetaryDetail)bindable).TitleLabel.Text = (string)newValue; });

        public static readonly BindableProperty AmountProperty = BindableProperty.Create(
            nameof(Amount),
            typeof(double),
            typeof(BackToWorkMonetaryDetail),
            default(double),
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) => { ((BackToWorkMonetaryDetail)bindable).UpdateMonetaryLabel((double)newValue); });

        public BackToWorkMonetaryDetail()
        {
            InitializeComponent();
            // The change callback only fires when Amount differs from its current value, so the
            // default 0 would never reach the label; this call shows it formatted at start.
            UpdateMonetaryLabel(Amount);
        }

        private void UpdateMonetaryLabel(double money)
        {
            // "C" uses the device culture's currency symbol and decimals, so 1234.5 shows as
            // "$1,234.50" under en-US.
            MonetaryLabel.Text = money.ToString("C", CultureInfo.CurrentCulture);
        }

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public double Amount
        {
            get => (double)GetValue(AmountProperty);
            set => SetValue(AmountProperty, value);
        }
    }
}
