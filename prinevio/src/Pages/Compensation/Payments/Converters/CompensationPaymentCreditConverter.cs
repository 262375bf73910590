using System;
using System.Globalization;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Payments.Converters
{
	/// <summary>
	/// Shows an amount taken off a payment: a retained 12.5 reads "- 12.50 €" in the current
	/// culture, while nothing retained reads "0.00 €".
	/// </summary>
	public class CompensationPaymentCreditConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var amount = System.Convert.ToDouble(value ?? 0d);
			return amount == 0d ? string.Format("{0:N} €", amount) : string.Format("- {0:N} €", Math.Abs(amount));
		}

		/// <summary>
		/// Display-only converter; binding back is not supported.
		/// </summary>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
