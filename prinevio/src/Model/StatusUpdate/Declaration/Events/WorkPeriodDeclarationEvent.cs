/*
 * Form model for one work period inside a declaration period: hours or cachets, start and end
 * dates, salary and employer, each a validated field bound to its own rule in InitFields. The
 * rules read one another. Hours and cachets form an either-or pair whose validators clear the
 * partner's stale error. The hours ceiling comes from the current start and end dates, and the end
 * date's lower bound is the start date when that date is valid. DeclarationPeriodStartDate and
 * DeclarationPeriodEndDate must be set before validation, or the date rules throw.
 */
using System;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.Extensions;
using NormeZo.Utils.Extensions.Objects;
using prinevio.Sources.Res;
using System.Diagnostics.CodeAnalysis;

namespace prinevio.Sources.Model.StatusUpdate.Declaration.Events
{
    [SuppressMessage("Diagnostics", "T011 : Missing or empty Object Hash code method override.")]
    public class WorkPeriodDeclarationEvent : FormModelBase
    {
        #region FIELDS

        /// <summary>
        /// UUID helping to get associated ui view
        /// </summary>
        public Guid Id { get; set; }

        /// <summary>
        /// Used to compare work period for sort in list
        /// </summary>
        public DateTime AddTime { get; set; }

        /// <summary>
        /// Hours worked per period
        /// </summary>
        public ValidableField<string> WorkTimeHours { get; set; }

        /// <summary>
        /// Start date.
        /// </summary>
        public ValidableField<DateTime> StartDate { get; set; }

        /// <summary>
        /// End date.
        /// </summary>
        public ValidableField<DateTime> EndDate { get; set; }

        /// <summary>
        /// Number of cachets.
        /// </summary>
        public ValidableField<string> CachetCount { get; set; }

        /// <summary>
        /// Salary.
        /// </summary>
        public ValidableField<string> Salary { get; set; }

        /// <summary>
        /// Employer.
        /// </summary>
        public ValidableField<string> Employer { get; set; }

        /// <summary>
        /// These two values bound StartDate and EndDate. The parameterless constructor loads
        /// defaults before they can be set, so its date fields hold DateTime.MinValue until they
        /// are reloaded or assigned.
        /// </summary>
        public DateTime DeclarationPeriodStartDate { get; set; }

        public DateTime DeclarationPeriodEndDate { get; set; }
        #endregion

        #region CTOR

        public WorkPeriodDeclarationEvent()
        {
            // Each new event gets a fresh Id. The copy constructor instead takes the source's Id
            // through CopyFrom, so a clone keeps the same Id.
            Id = Guid.NewGuid();
            InitFields();
            LoadDefaultValues();
        }

        public WorkPeriodDeclarationEvent(WorkPeriodDeclarationEvent o) : base(o)
        {
            InitFields();
            // The fields are created before CopyFrom writes into them.
            CopyFrom(o);
        }

        #endregion
        //###########################################################
        //#######################INITIALIZATION#######################
        //###########################################################

        /// <summary>
        /// Init fields.
        /// </summary>
        private void InitFields()
        {
            // Each field is bound to an instance method, so its rule reads this object's other
            // fields at validation time.
            WorkTimeHours = new ValidableField<string>(ValidateWorkTimeHours);
            StartDate = new ValidableField<DateTime>(ValidateStartDate);
            EndDate = new ValidableField<DateTime>(ValidateEndDate);
            CachetCount = new ValidableField<string>(ValidateCachetCount);
            Salary = new ValidableField<string>(ValidateSalary);
            Employer = new ValidableField<string>(ValidateEmployer);
        }

        //###########################################################
        //#######################COPY METHOD####################
        //###########################################################

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);
            if (e is WorkPeriodDeclarationEvent)
            {
                var evt = e as WorkPeriodDeclarationEvent;
                // Unlike WorkDeclarationEvent, this copy carries each field's validity flag and
                // error message too, so a copy shows the same errors without being validated
                // again. Id, AddTime and the declaration period bounds are copied as well.
                Id = evt.Id;
                WorkTimeHours.Value = evt.WorkTimeHours.Value;
                WorkTimeHours.IsValid = evt.WorkTimeHours.IsValid;
                WorkTimeHours.ErrorMessage = evt.WorkTimeHours.ErrorMessage;
                StartDate.Value = evt.StartDate.Value;
                StartDate.IsValid = evt.StartDate.IsValid;
                StartDate.ErrorMessage = evt.StartDate.ErrorMessage;
                EndDate.Value = evt.EndDate.Value;
                EndDate.IsValid = evt.EndDate.IsValid;
                EndDate.ErrorMessage = evt.EndDate.ErrorMessage;
                CachetCount.Value = evt.CachetCount.Value;
                CachetCount.IsValid = evt.CachetCount.IsValid;
                CachetCount.ErrorMessage = evt.CachetCount.ErrorMessage;
                Salary.Value = evt.Salary.Value;
                Salary.IsValid = evt.Salary.IsValid;
                Salary.ErrorMessage = evt.Salary.ErrorMessage;
                Employer.Value = evt.Employer.Value;
                Employer.IsValid = evt.Employer.IsValid;
                Employer.ErrorMessage = evt.Employer.ErrorMessage;
                DeclarationPeriodStartDate = evt.DeclarationPeriodStartDate;
                DeclarationPeriodEndDate = evt.DeclarationPeriodEndDate;
                AddTime = evt.AddTime;
                // A single modified notification is raised after every value is copied.
                OnPropertyChanged(FormModelBase.PROPERTY_NAME_IS_MODIFIED);
            }
        }

        //###########################################################
        //#######################VALIDATION RULES####################
        //###########################################################

        /// <summary>
        /// Performs the work period declaration event validation.
        /// </summary>
        public override void Validate()
        {
            // Captures validity before this run from the fields' current state. When both hours
            // and cachets are blank, this call also adds the missing-value error to both fields.
            bool wasValid = IsCachetCountAndWorkTimeHoursValid() && StartDate.IsValid && EndDate.IsValid && Salary.IsValid && Employer.IsValid;
            // The dates are validated first because the hours rule reads StartDate.IsValid and
            // EndDate.IsValid, and the end-date rule reads StartDate.
            StartDate.Validate();
            EndDate.Validate();
            WorkTimeHours.Validate();
            CachetCount.Validate();
            Salary.Validate();
            Employer.Validate();
            IsValid = IsCachetCountAndWorkTimeHoursValid() && StartDate.IsValid && EndDate.IsValid && Salary.IsValid && Employer.IsValid;
            // The validity notification is raised again when the model was invalid and stays
            // invalid, so listeners hear about each run that leaves it invalid.
            if (wasValid == IsValid && !IsValid)
            {
                OnPropertyChanged(PROPERTY_NAME_IS_VALID);
            }
        }

        /// <summary>
        /// Validates that work time hours and cachets fields are not blank.
        /// </summary>
        /// <returns><c>true</c>, if cachet count and work time were valid, <c>false</c> otherwise.</returns>
        private bool IsCachetCountAndWorkTimeHoursValid()
        {
            // When both fields are blank, the shared missing-value error goes on both. When either
            // is filled, the result rests on each field's own validity, and a blank field has
            // already been cleared by its validator.
            if (string.IsNullOrWhiteSpace(CachetCount.Value) &&
                string.IsNullOrWhiteSpace(WorkTimeHours.Value))
            {
                CachetCount.AddError(AppResources.StatusUpdateWorkPeriodMissingHoursOrCachetsErrorMessage);
                WorkTimeHours.AddError(AppResources.StatusUpdateWorkPeriodMissingHoursOrCachetsErrorMessage);
                return false;
            }
            return CachetCount.IsValid && WorkTimeHours.IsValid;
        }    



        /// <summary>
        /// Validates the work time hours.
        /// </summary>
        /// <param name="f">Field.</param>
        private void ValidateWorkTimeHours(IValidableField<string> f)
        {
            // Blank hours are not an error on their own. The either-or check in
            // IsCachetCountAndWorkTimeHoursValid decides whether a blank value is allowed.
            if (string.IsNullOrWhiteSpace(f.Value))
            {
                f.ClearErrors();
                return;
            }
            // Hours are now filled, so a blank cachet count no longer needs the missing-value
            // error left from an earlier run.
            if (string.IsNullOrWhiteSpace(CachetCount.Value))
            {
                CachetCount.ClearErrors();
            }

            // The ceiling check runs only when both dates are valid. With an invalid date, only
            // the numeric format is checked.
            if (f.IsNumericField(AppResources.StatusUpdateWorkPeriodHoursWrongFormatErrorMessage) &&
                StartDate.IsValid && EndDate.IsValid)
            {
                TimeSpan timeDifference = EndDate.Value - StartDate.Value;
                // The ceiling counts days inclusively at 24 hours each. Example: a start on the
                // 3rd and an end on the 5th give 2 days, so 2 × 24 + 24 = 72 hours, and the same
                // start and end day gives 24. TimeSpan.Days drops any partial day.
                int maxHourPerMonth = timeDifference.Days * HOURS_IN_DAY + HOURS_IN_DAY;
                f.ValidateNumeric(
                    1,
                    maxHourPerMonth,
                    AppResources.StatusUpdateWorkPeriodHoursErrorMessage);
            }
        }

        /// <summary>
        /// Validates the start date.
        /// </summary>
        /// <param name="f">Field.</param>
        private void ValidateStartDate(IValidableField<DateTime> f)
        {
            AssertIsPeriodDateSet();
            // The start date is checked against the declaration period's bounds.
            f.ValidateDate(DeclarationPeriodStartDate, DeclarationPeriodEndDate, AppResources.StatusUpdateWorkPeriodStartDateErrorMessage);
        }

        /// <summary>
        /// Validates the end date.
        /// </summary>
        /// <param name="f">Field.</param>
        private void ValidateEndDate(IValidableField<DateTime> f)
        {
            AssertIsPeriodDateSet();
            // When the start date is valid, it becomes the lower bound for the end date. Otherwise
            // the declaration period start is used.
            f.ValidateDate(StartDate.IsValid ? StartDate.Value : DeclarationPeriodStartDate, DeclarationPeriodEndDate, AppResources.StatusUpdateWorkPeriodEndDateErrorMessage);
        }

        private void AssertIsPeriodDateSet()
        {
            // DateTime.MinValue counts as unset, and validating without both bounds throws rather
            // than recording a field error.
            if (DeclarationPeriodStartDate == DateTime.MinValue)
            {
                ThrowNoDataSetException("No start date set");
            }

            if (DeclarationPeriodEndDate == DateTime.MinValue)
            {
                ThrowNoDataSetException("No end date set");
            }
        }
        /// <summary>
        /// Validates the cachet count.
        /// </summary>
        /// <param name="f">Field.</param>
        private void ValidateCachetCount(IValidableField<string> f)
        {

            if (string.IsNullOrWhiteSpace(f.Value))
            {
                f.ClearErrors();
                return;
            }
            // Cachets are filled, so a blank hours field no longer needs the missing-value error
            // left from an earlier run.
            if (string.IsNullOrWhiteSpace(WorkTimeHours.Value))
            {
                WorkTimeHours.ClearErrors();
            }
            // A filled cachet count must lie between 1 and 99.
            f.ValidateNumeric(1, 99, AppResources.StatusUpdateWorkPeriodCachetsErrorMessage);
        }

        /// <summary>
        /// Validates the salary.
        /// </summary>
        /// <param name="f">Field.</param>
        private void ValidateSalary(IValidableField<string> f)
        {
            // Unlike WorkDeclarationEvent, no blank check comes before this call. The decimal
            // bounds allow cents from 0.01 up to 99999.99, so a salary of 0 is out of range.
            f.ValidateNumeric(
                0.01m,
                99999.99m,
                AppResources.StatusUpdateWorkPeriodSalaryErrorMessage);
        }

        /// <summary>
        /// Validates the employer.
        /// </summary>
        /// <param name="f">Field.</param>
        private void ValidateEmployer(IValidableField<string> f)
        {
            // The format check runs only when the mandatory check passes, so an empty employer
            // shows the mandatory message rather than the format one.
            if (f.ValidateMandatory(AppResources.StatusUpdateWorkPeriodEmployerErrorMessage))
            {
                // The pattern accepts 1 to 27 characters: a word character first, then up to 26
                // word characters, apostrophes, hyphens or whitespace. A name starting with a
                // space or a hyphen fails.
                f.ValidateWithRegex("^[\\w]{1}[\\w'\\-\\s]{0,26}$", AppResources.StatusUpdateWorkPeriodEmployerErrorFormatMessage);
            }
        }

        //###########################################################
        //#######################EVENT MANAGEMENT####################
        //###########################################################

        /// <summary>
        /// Load default values.
        /// </summary>
        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            WorkTimeHours.Value = string.Empty;
            // Both dates default to the declaration period start, so a new period covers a single
            // day until it is edited.
            StartDate.Value = DeclarationPeriodStartDate;
            EndDate.Value = DeclarationPeriodStartDate;
            CachetCount.Value = string.Empty;
            Salary.Value = string.Empty;
            Employer.Value = string.Empty;
        }

        public override object Clone()
        {
            // Cloning goes through the copy constructor, so the clone keeps the same Id, values
            // and error state.
            return new WorkPeriodDeclarationEvent(this);
        }

        public override bool Equals(object obj)
        {
            WorkPeriodDeclarationEvent that = obj as WorkPeriodDeclarationEvent;
            if (that == null)
            {
                return false;
            }
            // Equality compares only the six input fields and ignores Id, AddTime and the
            // declaration period bounds.
            return that.CachetCount.Equals(CachetCount) &&
                    that.Employer.Equals(Employer) &&
                    that.EndDate.Equals(EndDate) &&
                    that.Salary.Equals(Salary) &&
                    that.StartDate.Equals(StartDate) &&
                    that.WorkTimeHours.Equals(WorkTimeHours);
        }

        public override int GetHashCode()
        {
            // Uses the same six fields that Equals compares.
            return this.GetGoodHashCode(CachetCount, Employer, EndDate, Salary, StartDate, WorkTimeHours);
        }

        #region CONSTANTS

        /// <summary>
        /// Min hours of work.
        /// </summary>
        private const int MIN_WORKED_PERIOD_IN_HOURS = 24;

        /// <summary>
        /// Number of hours in a day.
        /// </summary>
        private const int HOURS_IN_DAY = 24;

        #endregion
    }
}
