/*
 * Turns one activity period answer, with an optional preloaded status, into the display strings of
 * a list cell: a title taken from the employer, a preloaded status label, a details line, a date
 * range and one combined accessibility text. The constructor fills all of these once, in a fixed
 * order, from Period and PreloadedInformation, and only the constructor calls their private
 * setters. SelectCommand, IsFirstItem and IsLastItem are set by the caller after construction.
 * HasAction and HasToBeCompleted are computed on each read from the current state.
 */
using GalaSoft.MvvmLight;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Preloaded;
using prinevio.Sources.Res;
using prinevio.Sources.Utils.Accessibility;
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Input;
using NormeZo.Utils.Extensions.Strings;
using NormeZo.Utils.Formaters;

namespace prinevio.Sources.Pages.EnrichedActualization.MyActivities.Components.Period
{
    public class PeriodViewModel : ViewModelBase, IPeriodViewModel
    {
        /// <summary>
        /// Placed between the segments of the details line: the activity type, the hours, the fee
        /// count and the salary.
        /// </summary>
        private const string DETAILS_SEPARATOR = " - ";

        private string _title;
        private string _preloadedText;
        private string _details;
        private string _dates;
        private ICommand _selectCommand;
        private string _accessibility;
        private bool _isFirstItem;
        private bool _isLastItem;

        /// <summary>
        /// Rejects a null period. A null preloadedInformation is replaced by a not-preloaded,
        /// not-contested value, so the build methods never need a null check on it.
        /// </summary>
        public PeriodViewModel(IActivityPeriodAnswerDetail period, IPreloadedInformation preloadedInformation = null)
        {
            if (period is null)
            {
                throw new ArgumentNullException(nameof(period));
            }

            Period = period;

            // This must be set before BuildPreloadedText runs, because that method reads it.
            PreloadedInformation = preloadedInformation ?? new PreloadedInformation(false, false);

            Title = Period.Employer.Value;

            PreloadedText = BuildPreloadedText();

            Details = BuildDetails();

            Dates = BuildDates();

            // Built last because BuildAccessibility reads PreloadedText and Title, so both must
            // already be set.
            Accessibility = BuildAccessibility();
        }

        /// <summary>
        /// Gathers the same facts as the visible cell: preloaded label, title, type, hours, fees,
        /// salary and dates. Hours use a separate accessible format, salaries and the date format
        /// key go through the accessibility helpers, and the joined list gets a final accessibility
        /// pass.
        /// </summary>
        private string BuildAccessibility()
        {
            IList<string> availableText = new List<string>();

            availableText.Add(PreloadedText);

            availableText.Add(Title);

            // Only EMPLOYED and SELFEMPLOYED add a type label. Any other value adds nothing.
            switch (Period.ActivityType.Value)
            {
                case MyActivitiesType.EMPLOYED:
                    availableText.Add(AppResources.EnrichedActualizationMyActivitiesPeriodCellEmployedType);
                    break;
                case MyActivitiesType.SELFEMPLOYED:
                    availableText.Add(AppResources.EnrichedActualizationMyActivitiesPeriodCellSelfEmployedType);
                    break;
                default:
                    // NOTHING TO BE DONE
                    break;
            }

            int workedHours = Period.GetWorkTimeHours();

            // A period with zero or negative hours leaves out the hours text entirely.
            if (workedHours > 0)
            {
                availableText.Add(string.Format(AppResources.EnrichedActualizationMyActivitiesPeriodCellWorkedHoursFormatAccessible, workedHours));
            }

            int feeCount = Period.GetFeeCount();

            if (feeCount > 0)
            {
                availableText.Add(ParameterizedStringFormater.Format(AppResources.EnrichedActualizationMyActivitiesPeriodCellFeeCountFormat, feeCount));
            }

            // The whole-number overload is tried first. The cents format is used only when that
            // fails and the decimal overload succeeds. If both fail, no salary is added.
            if (Period.TryGetSalary(out int salary))
            {
                availableText.Add(string.Format(AppResources.EnrichedActualizationMyActivitiesPeriodCellSalaryFormat, salary).FormatAccessible());
            }
            else if (Period.TryGetSalary(out decimal fullSalary))
            {
                availableText.Add(string.Format(AppResources.EnrichedActualizationMyActivitiesPeriodCellSalaryWithCentsFormat, fullSalary).FormatAccessible());
            }

            // Dates are added only when both ends are flagged defined and neither holds the
            // default DateTime, matching the rule in BuildDates.
            if (Period.IsStartDateDefined && IsDefined(Period.StartDate.Value) && Period.IsEndDateDefined && IsDefined(Period.EndDate.Value))
            {
                availableText.Add(string.Format(AppResources.EnrichedActualizationMyActivitiesPeriodCellDatesFormat.FormatKeyForAccessible(), Period.StartDate.Value, Period.EndDate.Value));
            }

            return availableText.Join().FormatAllAccessibility();
        }

        /// <summary>
        /// Returns for example the start and end dates formatted into the dates resource. If either
        /// date is missing or default, it returns an empty string, so a cell never shows a
        /// one-sided range.
        /// </summary>
        private string BuildDates()
        {
            if (Period.IsStartDateDefined && IsDefined(Period.StartDate.Value) && Period.IsEndDateDefined && IsDefined(Period.EndDate.Value))
            {
                return string.Format(AppResources.EnrichedActualizationMyActivitiesPeriodCellDatesFormat, Period.StartDate.Value, Period.EndDate.Value);
            }

            return string.Empty;
        }

        /// <summary>
        /// Starts with the type label, if any, then appends each further segment through
        /// AppendWithSeparator with DETAILS_SEPARATOR. Hours and fees appear only when greater than
        /// zero. The salary follows the same int-then-decimal order as BuildAccessibility.
        /// </summary>
        private string BuildDetails()
        {
            StringBuilder details = new StringBuilder();

            switch (Period.ActivityType.Value)
            {
                case MyActivitiesType.EMPLOYED:
                    details.Append(AppResources.EnrichedActualizationMyActivitiesPeriodCellEmployedType);
                    break;
                case MyActivitiesType.SELFEMPLOYED:
                    details.Append(AppResources.EnrichedActualizationMyActivitiesPeriodCellSelfEmployedType);
                    break;
                default:
                    // NOTHING TO BE DONE
                    break;
            }

            int workedHours = Period.GetWorkTimeHours();

            if (workedHours > 0)
            {
                details.AppendWithSeparator(string.Format(AppResources.EnrichedActualizationMyActivitiesPeriodCellWorkedHoursFormat, workedHours), DETAILS_SEPARATOR);
            }

            int feeCount = Period.GetFeeCount();

            if (feeCount > 0)
            {
                details.AppendWithSeparator(ParameterizedStringFormater.Format(AppResources.EnrichedActualizationMyActivitiesPeriodCellFeeCountFormat, feeCount), DETAILS_SEPARATOR);
            }

            if (Period.TryGetSalary(out int salary))
            {
                details.AppendWithSeparator(string.Format(AppResources.EnrichedActualizationMyActivitiesPeriodCellSalaryFormat, salary), DETAILS_SEPARATOR);
            }
            else if (Period.TryGetSalary(out decimal fullSalary))
            {
                details.AppendWithSeparator(string.Format(AppResources.EnrichedActualizationMyActivitiesPeriodCellSalaryWithCentsFormat, fullSalary), DETAILS_SEPARATOR);
            }

            return details.ToString();
        }

        /// <summary>
        /// A period that is not preloaded gets no label. A contested one gets only the contested
        /// label, which takes precedence. Otherwise the prior-to-hiring label is chosen when that
        /// flag is true, and a null flag counts as false.
        /// </summary>
        private string BuildPreloadedText()
        {
            if (!PreloadedInformation.IsPreloaded)
            {
                return string.Empty;
            }

            if (PreloadedInformation.IsContested)
            {
                return AppResources.DacPreloadedActivityContestedStatusLabel;
            }

            string preloadedText = PreloadedInformation.IsDeclarationPriorToHiring.GetValueOrDefault() ? AppResources.DacPreloadedActivityDeclarationPriorToHiringStatusLabel :
                AppResources.DacPreloadedActivityKnownByPEStatusLabel;

            if (!Period.HasAnyEmptyField())
            {
                preloadedText += AppResources.DacPreloadedActivityIncompleteEndLabel;
            }

            return preloadedText;
        }

        /// <summary>
        /// DateTime's default value (year 1, midnight) is treated as an unset date.
        /// </summary>
        private bool IsDefined(DateTime date)
        {
            return date != default;
        }

        /// <summary>
        /// A contested period never needs completing, whatever its validity. Otherwise it needs
        /// completing when Period reports itself invalid.
        /// </summary>
        public bool HasToBeCompleted => !PreloadedInformation.IsContested && !Period.IsValid;

        public IActivityPeriodAnswerDetail Period
        {
            get;
        }

        public IPreloadedInformation PreloadedInformation
        {
            get;
        }

        /// <summary>
        /// True as soon as a command is assigned, which the factory does after construction.
        /// </summary>
        public bool HasAction => SelectCommand != null;

        /// <summary>
        /// Ex : Ecole Nationale de Police
        /// </summary>
        public string Title
        {
            get
            {
                return _title;
            }
            private set
            {
                if (!string.Equals(_title, value))
                {
                    _title = value;
                    RaisePropertyChanged(nameof(Title));
                }
            }
        }

        public string PreloadedText
        {
            get
            {
                return _preloadedText;
            }
            private set
            {
                if (_preloadedText != value)
                {
                    _preloadedText = value;
                    RaisePropertyChanged(nameof(PreloadedText));
                }
            }
        }

        /// <summary>
        ///  Ex : Employé - 102H - 1 Contingent - 584 €
        /// </summary>
        public string Details
        {
            get
            {
                return _details;
            }
            private set
            {
                if (!string.Equals(_details, value))
                {
                    _details = value;
                    RaisePropertyChanged(nameof(Details));
                }
            }
        }

        /// <summary>
        /// Ex : (Du 21/10/2016 au 21/03/2017)
        /// </summary>
        public string Dates
        {
            get
            {
                return _dates;
            }
            private set
            {
                if (!string.Equals(_dates, value))
                {
                    _dates = value;
                    RaisePropertyChanged(nameof(Dates));
                }
            }
        }

        public ICommand SelectCommand
        {
            get
            {
                return _selectCommand;
            }
            // Unlike the other setters, this one raises PropertyChanged on every assignment, even
            // when the value is unchanged.
            set
            {
                _selectCommand = value;
                RaisePropertyChanged(nameof(SelectCommand));
            }
        }

        public string Accessibility
        {
            get
            {
                return _accessibility;
            }
            private set
            {
                if (_accessibility != value)
                {
                    _accessibility = value;
                    RaisePropertyChanged(nameof(Accessibility));
                }
            }
        }

        /// <summary>
        /// Set by the factory from the caller's arguments to mark the cell's position in its list.
        /// </summary>
        public bool IsFirstItem
        {
            get
            {
                return _isFirstItem;
            }
            set
            {
                if (_isFirstItem != value)
                {
                    _isFirstItem = value;
                    RaisePropertyChanged(nameof(IsFirstItem));
                }
            }
        }

        public bool IsLastItem
        {
            get
            {
                return _isLastItem;
            }
            set
            {
                if (_isLastItem != value)
                {
                    _isLastItem = value;
                    RaisePropertyChanged(nameof(IsLastItem));
                }
            }
        }
    }
}
