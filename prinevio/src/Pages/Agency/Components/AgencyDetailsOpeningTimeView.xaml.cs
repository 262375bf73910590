/*
 * Shows an agency's current opening status and its weekly opening hours. Setting Agency, directly
 * or through binding, calls UpdateAgency. UpdateAgency works out the status at the current local
 * time through AgencyUtils and rebuilds the hours grid. Each row of the grid is one time slot:
 * column 0 holds the day name, columns 1 to 3 hold start, separator and end, and column 4 holds an
 * optional appointment note.
 */
using SeldeTo.Core.Localization;
using prinevio.Sources.Model.Agency.Data;
using prinevio.Sources.Pages.Agency.Enum;
using prinevio.Sources.Pages.Agency.Utils;
using prinevio.Sources.Res;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using NormeZo.UIComponents.DesignSystem;
using NormeZo.UIComponents.DesignSystem.Styles;
using NormeZo.UIComponents.Views.Images;
using NormeZo.UIComponents.Views.Labels;
using NormeZo.Utils.Extensions.Collections;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Agency.Components
{
    public partial class AgencyDetailsOpeningTimeView : StackLayout
    {
        /// <summary>
        /// Placed in column 2 between a slot's start and end times.
        /// </summary>
        private const string SEPARATOR = "-";

        /// <summary>
        /// Assigning a new agency rebuilds the status and replaces the weekly hours through
        /// UpdateAgency.
        /// </summary>
        public static readonly BindableProperty AgencyProperty =
            BindableProperty.Create(nameof(Agency), typeof(AgencyData), typeof(AgencyDetailsOpeningTimeView), default(AgencyData),
                BindingMode.OneWay, propertyChanged: (bindable, oldValue, newValue) => { ((AgencyDetailsOpeningTimeView)bindable).UpdateAgency((AgencyData)newValue); });

        public AgencyDetailsOpeningTimeView()
        {
            // Must run before any update, because it creates the named elements that
            // UpdateOpeningStatus and UpdateOpeningTimeLayout write to.
            InitializeComponent();
        }

        private void UpdateAgency(AgencyData agency)
        {
            // A null agency or a null day list returns early, so the status and rows already shown
            // stay as they were.
            if (agency?.OpeningTimeByDays == null)
                return;

            // The status is computed once, against DateTime.Now at assignment time, and is
            // recomputed only when Agency changes again.
            UpdateOpeningStatus(AgencyUtils.GetOpeningStatusOfDateTime(DateTime.Now, agency.OpeningTimeByDays));

            UpdateOpeningTimeLayout(agency.OpeningTimeByDays);
        }

        private void UpdateOpeningStatus(OpeningStatus openingStatus)
        {
            // A status that matches none of the cases leaves the icon and labels unchanged.
            switch (openingStatus)
            {
                case OpeningStatus.Open:
                    OpeningStatusIcon.Source = "icon_clock_point_green";
                    OpeningStatusLabel.Text = AppResources.AgencyDetailsOpeningStateOpenLabel;
                    // The sub-label appears for both open states and is hidden when closed.
                    OpeningStatusSubLabel.IsVisible = true;
                    break;
                case OpeningStatus.OpenRdv:
                    OpeningStatusIcon.Source = "icon_clock_point_green";
                    OpeningStatusLabel.Text = AppResources.AgencyDetailsOpeningStateOpenRdvLabel;
                    OpeningStatusSubLabel.IsVisible = true;
                    break;
                case OpeningStatus.Close:
                    OpeningStatusIcon.Source = "icon_clock_point_red";
                    OpeningStatusLabel.Text = AppResources.AgencyDetailsOpeningStateCloseLabel;
                    OpeningStatusSubLabel.IsVisible = false;
                    break;
            }
        }

        private void UpdateOpeningTimeLayout(IEnumerable<OpeningTimeByDay> openingTimeByDays)
        {
            // This counts grid rows across all days, not within one day, so each day starts below
            // the previous day's last slot.
            var indexRow = 0;
            OpeningTimeGrid.Children.Clear();
            OpeningTimeGrid.RowDefinitions.Clear();
            // Days go in DayOfWeek order, so Sunday (0) comes before Monday. Rows from a previous
            // agency assignment are cleared before the new ones are added.
            openingTimeByDays.OrderBy(openingTimeByDay => openingTimeByDay.Day).ForEach(openingTimeByDay =>
            {
                // A day with no opening times gets neither a row nor a day label.
                if (openingTimeByDay.OpeningTimes.Any())
                {
                    // The day label goes only on the day's first slot row. For example, Monday
                    // with 09:00–12:00 and 14:00–18:00 fills rows 0 and 1, with its label in row 0
                    // only, and Tuesday then starts at row 2.
                    OpeningTimeGrid.Children.Add(BuildDayLabel(openingTimeByDay.Day), 0, indexRow);
                    openingTimeByDay.OpeningTimes.ForEach(openingTime =>
                    {
                        // Each slot adds one auto-height row before its cells are placed at
                        // indexRow.
                        OpeningTimeGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                        OpeningTimeGrid.Children.Add(BuildFormatedTimeLabel(openingTime.StartTime), 1, indexRow);
                        OpeningTimeGrid.Children.Add(BuildLabel(SEPARATOR), 2, indexRow);
                        OpeningTimeGrid.Children.Add(BuildFormatedTimeLabel(openingTime.EndTime), 3, indexRow);
                        // Column 4 is filled only for appointment-only slots. For other slots it
                        // stays empty.
                        if (openingTime.IsRdv)
                            OpeningTimeGrid.Children.Add(BuildLabel(AppResources.AgencyDetailsOpeningTimeRdv), 4, indexRow);
                        indexRow++;
                    });
                }
            });
        }

        private UILabel BuildFormatedTimeLabel(TimeSpan time)
        {
            // The text layout of the time comes entirely from AgencyUtils.FormatTime.
            return BuildLabel(AgencyUtils.FormatTime(time));
        }

        private UILabel BuildLabel(string label)
        {
            // Shared look for times, the separator and the appointment note.
            return new UILabel
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                Text = label,
                Style = DSStyles.DS_BASELABEL_SUBHEAD,
                TextColor = DSConstants.TEXT_COLOR_80
            };
        }

        private UILabel BuildDayLabel(DayOfWeek dayOfWeek)
        {
            // The abbreviation always comes from the fr-FR culture, whatever the device culture
            // is, and is then title-cased.
            string dayName = new CultureInfo("fr-FR").DateTimeFormat.GetAbbreviatedDayName(dayOfWeek);
            return new UILabel
            {
                VerticalOptions = LayoutOptions.EndAndExpand,
                Text = AgencyUtils.ToTitleCase(dayName),
                Style = DSStyles.DS_BASELABEL_BODY,
                Margin = new Thickness(0, 16, 4, 0),
            };
        }

        public AgencyData Agency
        {
            // Wraps AgencyProperty, so setting Agency runs the same property-changed callback as a
            // binding does.
            get => (AgencyData)GetValue(AgencyProperty);
            set => SetValue(AgencyProperty, value);
        }
    }
}
