/*
 * Shows one calendar day as its day-of-month number in DateLabel and colors that number from a set
 * of bindable properties. Changes to the three text colors, to SelectStyle and to the inherited
 * IsEnabled all go to UpdateTextColor. UpdateTextColor recomputes the color from the current
 * values, so the order these properties are set in does not change the result. Date only rewrites
 * the label text, and SelectColor has no change callback.
 */
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using prinevio.Sources.Pages.Constants;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Component.Calendar
{
	public partial class CalendarDayView : ContentView
	{
		/// <summary>
		/// Any value other than None makes the text use SelectedTextColor, whatever IsEnabled is.
		/// </summary>
		public enum CalendarDayViewStyle
		{
			None,
			Circle,
			PeriodStart,
			PeriodBetween,
			PeriodEnd,
		}

		public static readonly BindableProperty DateProperty = BindableProperty.Create(
			propertyName: nameof(Date),
			returnType: typeof(DateTime),
			declaringType: typeof(CalendarDayView),
			defaultValue: null,
			defaultBindingMode: BindingMode.OneWay,
			propertyChanged: (bindable, oldValue, newValue) =>
			{
				var dayView = (CalendarDayView)bindable;
				var date = (DateTime)newValue;
				// Formats with the current culture; the %d custom format is the day of month
				// without a leading zero, so the fifth day shows as 5, not 05.
				dayView.DateLabel.Text = string.Format(DateTimeFormatInfo.CurrentInfo, "{0:%d}", date);
			}
		);

		/// <summary>
		/// The three text colors start at Color.Default, and UpdateTextColor alone decides which of
		/// them reaches the label.
		/// </summary>
		public static readonly BindableProperty NormalTextColorProperty = BindableProperty.Create(
			propertyName: nameof(NormalTextColor),
			returnType: typeof(Color),
			declaringType: typeof(CalendarDayView),
			defaultValue: Color.Default,
			defaultBindingMode: BindingMode.OneWay,
			propertyChanged: (bindable, oldValue, newValue) =>
			{
				var dayView = (CalendarDayView)bindable;
				dayView.UpdateTextColor();
			}
		);

		public static readonly BindableProperty SelectedTextColorProperty = BindableProperty.Create(
			propertyName: nameof(SelectedTextColor),
			returnType: typeof(Color),
			declaringType: typeof(CalendarDayView),
			defaultValue: Color.Default,
			defaultBindingMode: BindingMode.OneWay,
			propertyChanged: (bindable, oldValue, newValue) =>
			{
				var dayView = (CalendarDayView)bindable;
				dayView.UpdateTextColor();
			}
		);

		public static readonly BindableProperty DisabledTextColorProperty = BindableProperty.Create(
			propertyName: nameof(DisabledTextColor),
			returnType: typeof(Color),
			declaringType: typeof(CalendarDayView),
			defaultValue: Color.Default,
			defaultBindingMode: BindingMode.OneWay,
			propertyChanged: (bindable, oldValue, newValue) =>
			{
				var dayView = (CalendarDayView)bindable;
				dayView.UpdateTextColor();
			}
		);

		public static readonly BindableProperty SelectStyleProperty = BindableProperty.Create(
			propertyName: nameof(SelectStyle),
			returnType: typeof(CalendarDayViewStyle),
			declaringType: typeof(CalendarDayView),
			defaultValue: CalendarDayViewStyle.None,
			defaultBindingMode: BindingMode.OneWay,
			propertyChanged: (bindable, oldValue, newValue) =>
			{
				var dayView = (CalendarDayView)bindable;
				dayView.UpdateTextColor();
			}
		);

		public static readonly BindableProperty SelectColorProperty = BindableProperty.Create(
			propertyName: nameof(SelectColor),
			returnType: typeof(Color),
			declaringType: typeof(CalendarDayView),
			defaultValue: Color.Default,
			defaultBindingMode: BindingMode.OneWay
		);

		public DateTime Date
		{
			get => (DateTime)GetValue(DateProperty);
			// Drops the time of day before storing, so two values on the same day compare equal; a
			// binding writes DateProperty directly through SetValue and skips this step.
			set => SetValue(DateProperty, value.Date);
		}

		public Color NormalTextColor
		{
			get => (Color)GetValue(NormalTextColorProperty);
			set => SetValue(NormalTextColorProperty, value);
		}

		public Color SelectedTextColor
		{
			get => (Color)GetValue(SelectedTextColorProperty);
			set => SetValue(SelectedTextColorProperty, value);
		}

		public Color DisabledTextColor
		{
			get => (Color)GetValue(DisabledTextColorProperty);
			set => SetValue(DisabledTextColorProperty, value);
		}

		public CalendarDayViewStyle SelectStyle
		{
			get => (CalendarDayViewStyle)GetValue(SelectStyleProperty);
			set => SetValue(SelectStyleProperty, value);
		}

		public Color SelectColor
		{
			get => (Color)GetValue(SelectColorProperty);
			set => SetValue(SelectColorProperty, value);
		}

		public CalendarDayView()
		{
			InitializeComponent();
		}

		/// <summary>
		/// IsEnabled belongs to the base class, not to this one, so its changes are caught here by
		/// name to keep the disabled color in step.
		/// </summary>
		protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);
			if (propertyName == IsEnabledProperty.PropertyName)
			{
				UpdateTextColor();
			}
		}

		/// <summary>
		/// A selection style wins over the enabled state: a disabled day with SelectStyle PeriodEnd
		/// still gets SelectedTextColor, and only with None does IsEnabled choose between
		/// NormalTextColor and DisabledTextColor.
		/// </summary>
		private void UpdateTextColor()
		{
			if (SelectStyle == CalendarDayViewStyle.None)
			{
				DateLabel.TextColor = IsEnabled ? NormalTextColor : DisabledTextColor;
			}
			else
			{
				DateLabel.TextColor = SelectedTextColor;
			}
		}
	}

	/// <summary>
	/// Adds nothing to Label, so it renders exactly as a Label does.
	/// </summary>
	public class CalendarLabel : Label
	{ }
}
