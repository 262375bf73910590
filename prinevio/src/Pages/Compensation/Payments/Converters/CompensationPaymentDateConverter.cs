/*
 * Xamarin.Forms binding converter that turns a DateTime into a string for display. The string
 * holds the weekday name, the two-digit day, the month name and the four-digit year. ConvertBack
 * is not supported.
 */
using System;
using System.Globalization;
using NormeZo.Utils.Extensions.Strings;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Payments.Converters
{
	public class CompensationPaymentDateConverter : IValueConverter
	{
		public CompensationPaymentDateConverter()
		{
		}

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (targetType != typeof(string))
			{
				throw new InvalidOperationException("The target must be a string");
			}

			if (value.GetType() != typeof(DateTime))
			{
				throw new InvalidOperationException("The value must be a DateTime");
			}

			// Names come from the current thread culture, because the culture argument is not
			// passed to string.Format. Weekday and month each go through CapitalizeFirst.
			return string.Format("{0} {1:dd} {2} {1:yyyy}", string.Format("{0:dddd}", (DateTime)value).CapitalizeFirst(), (DateTime)value, string.Format("{0:MMMM}", (DateTime)value).CapitalizeFirst());
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
