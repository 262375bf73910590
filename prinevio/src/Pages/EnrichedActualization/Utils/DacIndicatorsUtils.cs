/*
 * Builds the display texts for the activity totals indicators. Worked hours and salary each become
 * localized text, with "-" when there is nothing meaningful to show and null when no indicators
 * object is given.
 */
using NormeZo.Utils.Formaters;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Res;
using NormeZo.Utils;

namespace prinevio.Sources.Pages.EnrichedActualization.Utils
{
    /// <summary>
    /// Utils class to handle DACIndicators related UI
    /// </summary>
    public static class DacIndicatorsUtils
    {
        private const string DEFAULT_VALUE = "-";

        public static string? GetMyActivitiesWorkedHoursText(MyActivitiesIndicators? indicators)
        {
            if (indicators == null) return null;

            var workedHoursCount = indicators.TotalWorkedHoursCount;
            var tasksCount = indicators.WorkedHoursCount;
            var feesCount = indicators.FeesCount;

            // Any nonzero fees count selects the detailed format with total, task hours and fees,
            // even when the total is 0. Otherwise a positive total uses the plain format, and 0 or
            // less gives "-". Example: total 10 with fees 0 gives the plain format filled with
            // "10".
            var workedHoursValueText = feesCount != 0
                    ? ParameterizedStringFormater.Format(AppResources.DacMyActivitiesTotalsIndicatorsWorkedHoursValueWithDetailsFormat, workedHoursCount, tasksCount, feesCount)
                    : workedHoursCount > 0
                        ? string.Format(AppResources.DacMyActivitiesTotalsIndicatorsWorkedHoursValueFormat, workedHoursCount.ToString())
                        : DEFAULT_VALUE;

            return workedHoursValueText;
        }

        public static string? GetMyActivitiesSalaryText(MyActivitiesIndicators? indicators)
        {
            if (indicators == null) return null;

            var salaryCount = indicators.TotalSalary;

            // A negative salary gives "-". A remainder of 0 modulo 1 means a whole amount, so 1200
            // uses the plain format while 1200.5 uses the cents format.
            var salaryValueText = salaryCount < 0
                ? DEFAULT_VALUE
                : (salaryCount % 1) == 0
                    ? string.Format(AppResources.DacMyActivitiesTotalsIndicatorsSalaryValueFormat, salaryCount)
                    : string.Format(AppResources.DacMyActivitiesTotalsIndicatorsSalaryValueWithCentsFormat, salaryCount);

            return salaryValueText;
        }
    }
}
