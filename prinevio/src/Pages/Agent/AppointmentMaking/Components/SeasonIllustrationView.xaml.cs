/*
 * Shows a season illustration and a month/day label for a bound date, and shifts the view by a
 * bound offset. Setting Date runs UpdateView, which picks the picture by projecting the month and
 * day onto one fixed year and testing them against the season start dates. Setting Offset runs
 * UpdateOffset, which adjusts this view's margin and those of its inner date elements.
 */
using System;
using FFImageLoading.Forms;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.Views.Images;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Components
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SeasonIllustrationView : ContentView
    {
        /// <summary>
        /// 2020 is a leap year, so projecting February 29 onto it builds a valid date instead of
        /// throwing.
        /// </summary>
        private const int COMPARISON_YEAR = 2020;

        private const string SOURCE_ILLUSTRATION_SPRING = "illustration_season_spring";
        private const string SOURCE_ILLUSTRATION_SUMMER = "illustration_season_summer";
        private const string SOURCE_ILLUSTRATION_AUTUMN = "illustration_season_autumn";
        private const string SOURCE_ILLUSTRATION_WINTER = "illustration_season_winter";

        /// <summary>
        /// Each start date is inclusive and ends the season before it, so 21 June is summer while
        /// 20 June is spring.
        /// </summary>
        private static readonly DateTime SpringStartDate = new DateTime(COMPARISON_YEAR, 3, 20);
        private static readonly DateTime SummerStartDate = new DateTime(COMPARISON_YEAR, 6, 21);
        private static readonly DateTime AutumnStartDate = new DateTime(COMPARISON_YEAR, 9, 22);
        private static readonly DateTime WinterStartDate = new DateTime(COMPARISON_YEAR, 12, 21);

        /// <summary>
        /// The callback redraws the illustration and labels whenever the bound date changes.
        /// </summary>
        public static readonly BindableProperty DateProperty = BindableProperty.Create(nameof(Date), typeof(DateTime), typeof(SeasonIllustrationView), default(DateTime), BindingMode.OneWay, null,
                                                                                       (bindable, oldValue, newValue) =>
                                                                                       {
                                                                                           var illustrationView = (SeasonIllustrationView)bindable;
                                                                                           illustrationView.UpdateView((DateTime)newValue);
                                                                                       });

        /// <summary>
        /// The callback re-applies the margins whenever the bound offset changes.
        /// </summary>
        public static readonly BindableProperty OffsetProperty = BindableProperty.Create(nameof(Offset), typeof(int), typeof(SeasonIllustrationView), 0, BindingMode.OneWay, null,
                                                                                         (bindable, oldValue, newValue) =>
                                                                                         {
                                                                                             var illustrationView = (SeasonIllustrationView)bindable;
                                                                                             illustrationView.UpdateOffset((int)newValue);
                                                                                         });

        public SeasonIllustrationView()
        {
            InitializeComponent();
        }

        private void UpdateView(DateTime date)
        {
            BackgroundIllustration.Source = GetSeasonIllustrationSource(date);

            // "MMM" gives the abbreviated month name in the current culture, and "dd" gives a
            // two-digit day.
            MonthLabel.Text = date.ToString("MMM");
            DayLabel.Text = date.ToString("dd");
        }

        private void UpdateOffset(int offset)
        {
            // Example: offset 40 gives this view a bottom margin of -40, and each inner element
            // gets a bottom margin of 20.
            Margin = new Thickness(0, 0, 0, -offset);

            var verticalOffset = offset / 2d;
            DateBackgroundImage.Margin = new Thickness(0, 0, 0, verticalOffset);
            DateLabelsLayout.Margin = new Thickness(0, 0, 0, verticalOffset);
        }

        /// <summary>
        /// Winter is the fallback, covering both 21 December onward and dates before 20 March; for
        /// example, 5 January fails all three tests.
        /// </summary>
        private static string GetSeasonIllustrationSource(DateTime date) =>
            IsSpring(date) ? SOURCE_ILLUSTRATION_SPRING :
            IsSummer(date) ? SOURCE_ILLUSTRATION_SUMMER :
            IsAutumn(date) ? SOURCE_ILLUSTRATION_AUTUMN : SOURCE_ILLUSTRATION_WINTER;

        private static bool IsSpring(DateTime date)
        {
            // Keeping only month and day makes the test ignore the year, so 1 April 1999 and 1
            // April 2031 both count as spring.
            var simplifiedDate = new DateTime(COMPARISON_YEAR, date.Month, date.Day);
            return simplifiedDate >= SpringStartDate &&
                   simplifiedDate < SummerStartDate;
        }

        private static bool IsSummer(DateTime date)
        {
            var simplifiedDate = new DateTime(COMPARISON_YEAR, date.Month, date.Day);
            // The range ends before AutumnStartDate, so 22 September already counts as autumn.
            return simplifiedDate >= SummerStartDate &&
                   simplifiedDate < AutumnStartDate;
        }

        private static bool IsAutumn(DateTime date)
        {
            var simplifiedDate = new DateTime(COMPARISON_YEAR, date.Month, date.Day);
            // The range ends before WinterStartDate, so 21 December falls through to the winter
            // fallback.
            return simplifiedDate >= AutumnStartDate &&
                   simplifiedDate < WinterStartDate;
        }

        /// <summary>
        /// Assigning a new value runs the DateProperty callback and refreshes the view.
        /// </summary>
        public DateTime Date
        {
            get => (DateTime)GetValue(DateProperty);
            set => SetValue(DateProperty, value);
        }

        /// <summary>
        /// The value is treated as pixels of overlap below the view, and half of it lifts the date
        /// elements.
        /// </summary>
        public int Offset
        {
            get => (int)GetValue(OffsetProperty);
            set => SetValue(OffsetProperty, value);
        }
    }
}
