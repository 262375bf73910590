/*
 * Displays a month as a grid of day cells and lets the user pick a single day or a date range by
 * tapping. Changing the month, the week start, the six-week option or the enabled flag rebuilds
 * the whole grid through RedrawCalendar, which rewrites the title, clears old cells, draws weekday
 * headers and creates one CalendarDayView per displayed date, recording each in _dateItems.
 * Changing SelectedPeriod, or tapping a day, only restyles the cells that already exist through
 * UpdateDayViews, which also sets their spoken accessibility names. The grid must therefore be
 * built before styling, and _dateItems is the state shared between the two passes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using prinevio.Sources.Pages.Constants;
using NormeZo.UIComponents.Views.Labels;
using NormeZo.Utils.Commands;
using NormeZo.Utils.Extensions.Strings;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace prinevio.Sources.Pages.Component.Calendar
{
    public partial class CalendarView : Frame, IDisposable
    {
        /// <summary>
        /// Set on the first Dispose call so that later calls skip the cleanup.
        /// </summary>
        private bool _disposed;

        /// <summary>
        /// Any new month value triggers a full rebuild, since the set of displayed dates changes
        /// with it.
        /// </summary>
        public static readonly BindableProperty SelectableMonthProperty = BindableProperty.Create(
            nameof(SelectableMonth),
            typeof(DateTime),
            typeof(CalendarView),
            DateTime.Now,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((CalendarView) bindable).RedrawCalendar();
            });

        /// <summary>
        /// Two-way, so taps that replace the period flow back to the binding source; a change only
        /// restyles the cells already in the grid and does not rebuild it.
        /// </summary>
        public static readonly BindableProperty SelectedPeriodProperty = BindableProperty.Create(
            nameof(SelectedPeriod),
            typeof(CalendarViewPeriod),
            typeof(CalendarView),
            null,
            BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((CalendarView) bindable).UpdateDayViews();
            });

        /// <summary>
        /// When true the grid is padded to 42 cells; when false it is padded only to the end of the
        /// week holding the month's last day.
        /// </summary>
        public static readonly BindableProperty AlwaysShowSixWeeksProperty = BindableProperty.Create(
            nameof(AlwaysShowSixWeeks),
            typeof(bool),
            typeof(CalendarView),
            true,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((CalendarView) bindable).RedrawCalendar();
            });

        public static readonly BindableProperty FirstDayOfWeekProperty = BindableProperty.Create(
            nameof(FirstDayOfWeekProperty),
            typeof(DayOfWeek),
            typeof(CalendarView),
            DayOfWeek.Monday,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((CalendarView) bindable).RedrawCalendar();
            });

        /// <summary>
        /// The handler forwards the value to Frame's own enabled property and rebuilds the grid,
        /// because cell colours and tap handlers are fixed when the cells are created.
        /// </summary>
        public static readonly BindableProperty IsEnabledProperty = BindableProperty.Create(
            nameof(IsEnabled),
            typeof(bool),
            typeof(CalendarView),
            true,
            BindingMode.OneWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                ((CalendarView) bindable).UpdateEnabled((bool)newValue);
            });


        /// <summary>
        /// Maps each displayed date to its cell; RedrawGrid fills it and UpdateDayViews reads it.
        /// Keys are unique because the displayed dates are consecutive days.
        /// </summary>
        private readonly Dictionary<DateTime, CalendarDayView> _dateItems = new Dictionary<DateTime, CalendarDayView>();

        public CalendarView()
        {
            // Creates the month label and calendarGrid that RedrawCalendar writes to, so it has to
            // run before the first redraw.
            InitializeComponent();
            
            RedrawCalendar();
        }

        /// <summary>
        /// Builds the month's dates at midnight, pads backward to the configured week start, then
        /// forward to whole weeks. Example: February 2021 has 28 days and begins on a Monday; with
        /// Monday as first day nothing is prepended, FillLastRow adds nothing, while FillAllRows
        /// appends 14 days to reach 42, ending on 14 March.
        /// </summary>
        private List<DateTime> GetDatesToDisplay(DateTime dateTime)
        {
            var datesToDisplay = Enumerable.Range(1, DateTime.DaysInMonth(dateTime.Year, dateTime.Month))
                .Select(day => new DateTime(dateTime.Year, dateTime.Month, day)).ToList();
            datesToDisplay = FillFirstRow(datesToDisplay);
            return AlwaysShowSixWeeks ? FillAllRows(datesToDisplay) : FillLastRow(datesToDisplay);
        }
        /// <summary>
        /// Appends the day after the current last date until six full rows of seven exist; the list
        /// is never empty here because it already holds the month.
        /// </summary>
        private List<DateTime> FillAllRows(List<DateTime> datesToDisplay)
        {
            while (datesToDisplay.Count < 7 * 6)
            {
                datesToDisplay.Add(datesToDisplay.Last().AddDays(1));
            }

            return datesToDisplay;
        }
        /// <summary>
        /// Appends days until the count is a multiple of seven so the last row is complete; a count
        /// that is already a multiple gets nothing added.
        /// </summary>
        private List<DateTime> FillLastRow(List<DateTime> datesToDisplay)
        {
            while (datesToDisplay.Count % 7 != 0)
            {
                datesToDisplay.Add(datesToDisplay.Last().AddDays(1));
            }

            return datesToDisplay;
        }
        /// <summary>
        /// Prepends the previous day until the list starts on FirstDayOfWeek, which inserts at most
        /// six days. Example: a month starting on a Wednesday with Monday first gains Tuesday, then
        /// Monday.
        /// </summary>
        private List<DateTime> FillFirstRow(List<DateTime> datesToDisplay)
        {
            while (datesToDisplay.First().DayOfWeek != FirstDayOfWeek)
            {
                datesToDisplay.Insert(0, datesToDisplay.First().AddDays(-1));
            }

            return datesToDisplay;
        }

        public DateTime SelectableMonth
        {
            private get => (DateTime) GetValue(SelectableMonthProperty);
            set => SetValue(SelectableMonthProperty, value);
        }

        public CalendarViewPeriod SelectedPeriod
        {
            get => (CalendarViewPeriod) GetValue(SelectedPeriodProperty);
            set => SetValue(SelectedPeriodProperty, value);
        }

        public bool AlwaysShowSixWeeks
        {
            private get => (bool) GetValue(AlwaysShowSixWeeksProperty);
            set => SetValue(AlwaysShowSixWeeksProperty, value);
        }

        public DayOfWeek FirstDayOfWeek
        {
            private get => (DayOfWeek) GetValue(FirstDayOfWeekProperty);
            set => SetValue(FirstDayOfWeekProperty, value);
        }

        public new bool IsEnabled
        {
            get => (bool) GetValue(IsEnabledProperty);
            set => SetValue(IsEnabledProperty, value);
        }

        /// <summary>
        /// The title uses the current culture's full month name and year. The grid is rebuilt
        /// before styling because UpdateDayViews only walks the cells present in _dateItems.
        /// </summary>
        private void RedrawCalendar()
        {
            month.Text = string.Format("{0:MMMM yyyy}", SelectableMonth).CapitalizeFirst();
            RedrawGrid();
            UpdateDayViews();
        }

        private void RedrawGrid()
        {
            // LINQ Reverse buffers the children, so removing from Children inside the loop does
            // not disturb the iteration; every child except Separator elements is removed, old
            // headers included.
            calendarGrid.Children.Reverse().ForEach(child =>
            {
                //separators are not to be removed
                if (child.GetType() != typeof(Separator))
                {
                    calendarGrid.Children.Remove(child);
                }
            });

            // Headers go in grid row 1, one column per weekday in display order.
            RedrawHeaders(GetDaysOfWeek());

            // Must run before the loop below, otherwise adding a date still in the dictionary from
            // the previous draw would throw on the duplicate key.
            ClearDateItems();

            var datesToDisplay = GetDatesToDisplay(SelectableMonth);
            for (var datePosition = 0; datePosition < datesToDisplay.Count; datePosition++)
            {
                var dateTime = datesToDisplay[datePosition];
                // Position to cell: position 9 gives row 1 and column 2, which lands in grid row 4
                // after the offset below.
                var row = datePosition / 7;
                var column = datePosition % 7;
                var dayView = new CalendarDayView
                {
                    Date = dateTime,
                    SelectColor = IsEnabled ? UIConstants.PRIMARY_BLUE_COLOR : UIConstants.NOBEL_COLOR,
                    NormalTextColor = Color.Black,
                    SelectedTextColor = Color.White,
                    DisabledTextColor = UIConstants.NOBEL_COLOR
                };

                // Only days of the shown month get a tap handler, and only while enabled; padding
                // days from neighbouring months stay inert. The tapped date reaches
                // HandleDateSelected through CommandParameter.
                if (dateTime.Year == SelectableMonth.Year)
                {
                    if (dateTime.Month == SelectableMonth.Month)
                    {
                        if (IsEnabled)
                        {
                            var gestureRecognizer = new TapGestureRecognizer
                            {
                                Command = new ExclusiveCommand<DateTime>(selectedDate => HandleDateSelected(selectedDate), "default"),
                                CommandParameter = dateTime
                            };
                            dayView.GestureRecognizers.Add(gestureRecognizer);
                        }
                    }
                }

                AutomationProperties.SetIsInAccessibleTree(dayView, true);
                //row is offset to take into account the row for day names
                calendarGrid.Children.Add(dayView, column, row + 3);

                // Every displayed date is recorded, padding days included, so UpdateDayViews can
                // disable the padding days.
                _dateItems.Add(dateTime, dayView);
            }
        }

        /// <summary>
        /// Detaches the tap handlers from the old cells before dropping them from the dictionary;
        /// when called from RedrawGrid, the cells have already been taken out of the grid.
        /// </summary>
        private void ClearDateItems()
        {
            foreach (var dateItem in _dateItems)
            {
                dateItem.Value.GestureRecognizers.Clear();
            }
            _dateItems.Clear();
        }

        /// <summary>
        /// Selection works as a two-tap range. With no selection, or with a multi-day period, a tap
        /// starts a new single-day period. With a single day selected, tapping it again clears the
        /// selection, and tapping another day makes a period with ordered bounds. Example: the 10th
        /// is selected and the 4th is tapped, giving 4 to 10; tapping the 15th instead gives 10 to
        /// 15.
        /// </summary>
        private void HandleDateSelected(DateTime date)
        {
            if (SelectedPeriod != null && SelectedPeriod.IsSingleDay)
            {
                if (date == SelectedPeriod.StartDate)
                {
                    SelectedPeriod = null;
                }
                else if (date < SelectedPeriod.StartDate)
                {
                    SelectedPeriod = new CalendarViewPeriod(date, SelectedPeriod.StartDate);
                }
                else
                {
                    SelectedPeriod = new CalendarViewPeriod(SelectedPeriod.StartDate, date);
                }
            }
            else
            {
                SelectedPeriod = new CalendarViewPeriod(date);
            }

            // Setting SelectedPeriod already restyles through its change callback when the value
            // differs; this call restyles again in every case.
            UpdateDayViews();
        }

        /// <summary>
        /// Restyles every cell from SelectedPeriod and writes its accessibility name. While
        /// disabled, the action hints are empty, so the names carry only the date and the period
        /// description. Period bounds are matched by exact DateTime equality and cells hold
        /// midnight dates, so a bound matches a cell only if it has no time part.
        /// </summary>
        private void UpdateDayViews()
        {
            var disableActionAccessibility = IsEnabled ? "Toucher deux fois l'écran rapidement pour sélectionner" : string.Empty;
            var disableActionUnselectAccessibility = IsEnabled ? "Toucher deux fois l'écran rapidement pour désélectionner" : string.Empty;
            var disabledDateMessage = "{0}";
            var singleDayMessage = "{0}. Période d'une journée. " + disableActionUnselectAccessibility;
            var beginPeriodMessage = "{0}. Premier jour de la période du {1} au {2}. " + disableActionAccessibility;
            var endPeriodMessage = "{0}. Dernier jour de la période du {1} au {2}. " + disableActionAccessibility;
            var inPeriodMessage = "{0}. Dans la période du {1} au {2}. " + disableActionAccessibility;
            var simpleMessage = "{0}. " + disableActionAccessibility;

            foreach (var dateItem in _dateItems)
            {
                var date = string.Format("{0:dddd dd MMMM}", dateItem.Key);

                // Padding days from other months are disabled, unstyled and hidden from the
                // accessibility tree, whatever the selection.
                if (dateItem.Key.Year != SelectableMonth.Year || dateItem.Key.Month != SelectableMonth.Month)
                {
                    dateItem.Value.IsEnabled = false;
                    dateItem.Value.SelectStyle = CalendarDayView.CalendarDayViewStyle.None;
                    AutomationProperties.SetName(dateItem.Value, string.Format(disabledDateMessage, date));
                    AutomationProperties.SetIsInAccessibleTree(dateItem.Value, false);
                    continue;
                }

                // Checks run in order: start date, then end date, then the open interval between
                // them; a day equal to the start takes the first branch even if it also equals the
                // end.
                if (SelectedPeriod != null)
                {
                    var beginDate = string.Format("{0:dd MMMM}", SelectedPeriod.StartDate);
                    var endDate = string.Format("{0:dd MMMM}", SelectedPeriod.EndDate);

                    if (dateItem.Key == SelectedPeriod.StartDate)
                    {
                        //start date

                        if (SelectedPeriod.IsSingleDay)
                        {
                            //start and end date are the same, so the date is both a start and end date
                            dateItem.Value.SelectStyle = CalendarDayView.CalendarDayViewStyle.Circle;

                            //new message for the start and end date because there is no difference between start and end date so we don't want to say "premier jour" or "dernier jour"
                            AutomationProperties.SetName(dateItem.Value, string.Format(singleDayMessage, date));
                        }
                        else
                        {
                            dateItem.Value.SelectStyle = CalendarDayView.CalendarDayViewStyle.PeriodStart;
                            AutomationProperties.SetName(dateItem.Value, string.Format(beginPeriodMessage, date, beginDate, endDate));
                        }
                    }
                    //this date is the last date
                    else if (dateItem.Key == SelectedPeriod.EndDate)
                    {
                        dateItem.Value.SelectStyle = CalendarDayView.CalendarDayViewStyle.PeriodEnd;
                        AutomationProperties.SetName(dateItem.Value, string.Format(endPeriodMessage, date, beginDate, endDate));
                        AutomationProperties.SetIsInAccessibleTree(dateItem.Value, IsEnabled);
                    }
                    else
                    {
                        //this date is between the two selected dates
                        if (dateItem.Key > SelectedPeriod.StartDate && dateItem.Key < SelectedPeriod.EndDate)
                        {
                            dateItem.Value.SelectStyle = CalendarDayView.CalendarDayViewStyle.PeriodBetween;
                            AutomationProperties.SetName(dateItem.Value, string.Format(inPeriodMessage, date, beginDate, endDate));
                            AutomationProperties.SetIsInAccessibleTree(dateItem.Value, IsEnabled);
                            continue;
                        }

                        //this date becomes unselected
                        dateItem.Value.SelectStyle = CalendarDayView.CalendarDayViewStyle.None;
                        AutomationProperties.SetName(dateItem.Value, string.Format(simpleMessage, date));
                        AutomationProperties.SetIsInAccessibleTree(dateItem.Value, IsEnabled);
                    }
                }
                else
                {
                    //no dates are selected, so there is no date from the current month selected
                    dateItem.Value.SelectStyle = CalendarDayView.CalendarDayViewStyle.None;
                    AutomationProperties.SetName(dateItem.Value, string.Format(simpleMessage, date));
                }
            }
        }

        /// <summary>
        /// Each header shows the upper-cased first letter of the culture's day name and keeps the
        /// full name as its accessibility name, while the label itself stays out of the
        /// accessibility tree.
        /// </summary>
        private void RedrawHeaders(List<DayOfWeek> daysOfWeek)
        {
            for (var i = 0; i < daysOfWeek.Count; i++)
            {
                var dayOfWeek = daysOfWeek[i];
                var day = CultureInfo.CurrentCulture.DateTimeFormat.GetDayName(dayOfWeek);
                var dayLabel = new UILabel
                {
                    Text = day[0].ToString().ToUpper(),
                    TextColor = UIConstants.NOBEL_COLOR,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    VerticalTextAlignment = TextAlignment.Center,
                    FontFamily = UIConstants.FONT_FAMILY_REGULAR,
                    FontSize = 14,
                    IsInAccessibleTree = false,
                    AccessibilityName = day
                };

                calendarGrid.Children.Add(dayLabel, i, 1);
            }
        }

        /// <summary>
        /// Rotates the DayOfWeek values, numbered Sunday 0 to Saturday 6, so the list starts at
        /// FirstDayOfWeek. Example: Monday is 1, so GetRange(1, 6) gives Monday to Saturday and
        /// GetRange(0, 1) appends Sunday.
        /// </summary>
        private List<DayOfWeek> GetDaysOfWeek()
        {
            var startOfWeek = (int)FirstDayOfWeek;
            var daysOfWeek = Enum.GetValues(typeof(DayOfWeek)).OfType<DayOfWeek>().ToList();
            var redrwoedDaysOfWeek = new List<DayOfWeek>();
            redrwoedDaysOfWeek.AddRange(daysOfWeek.GetRange(startOfWeek, daysOfWeek.Count - startOfWeek));
            redrwoedDaysOfWeek.AddRange(daysOfWeek.GetRange(0, startOfWeek));

            return redrwoedDaysOfWeek;
        }

        private void UpdateEnabled(bool isEnabled)
        {
            // Keeps the inherited Frame property in step with the value set through this control's
            // own IsEnabled.
            base.IsEnabled = isEnabled;
            RedrawCalendar();
        }

        /// <summary>
        /// Runs the cleanup with disposing set to true and suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the first call does any work; the managed cleanup detaches the tap handlers from
        /// all cells and empties _dateItems.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                _disposed = true;

                if (disposing)
                {
                    ClearDateItems();
                }
            }
        }
    }
}
