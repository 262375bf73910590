/*
 * Formats a bound DateTime as an upper-cased month-and-year title for payment groups, and supports
 * only one-way binding.
 */
using System;
using System.Diagnostics.Contracts;
using System.Globalization;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Compensation.Payments.Converters
{
    public class CompensationPaymentGroupTitleConverter : IValueConverter
    {
        public CompensationPaymentGroupTitleConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			// Only string targets and boxed DateTime values are accepted; anything else throws
			// InvalidOperationException.
			if (targetType != typeof(string))
            {
                throw new InvalidOperationException("The target must be a string");
            }

            if (value.GetType() != typeof(DateTime))
            {
                throw new InvalidOperationException("The value must be a DateTime");
            }

            // The pattern gives the full month name and the four-digit year using the current
            // thread culture, and ToUpper then capitalises the whole result.
            String monthYearFormated = String.Format("{0:MMMM yyyy}", (DateTime)value);

            return monthYearFormated.ToUpper();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
