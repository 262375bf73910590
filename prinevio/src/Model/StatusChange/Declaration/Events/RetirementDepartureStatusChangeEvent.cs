/*
 * Holds the one start date of a retirement departure and checks it against a window built from an
 * injected clock, and against the registration date. InitFields runs from the base constructor and
 * builds the field with its validation lambda. Validate runs the base answer check, then this
 * field, and combines the two results. RegisterDate must be set before validating, because the
 * lambda reads it each time.
 */
using System;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.StatusChange.Declaration.Events
{
    /// <summary>
    /// Departure in retirement: one date, from the first day of the previous month, not before
    /// the registration, to the last day of the next month.
    /// </summary>
    public class RetirementDepartureStatusChangeEvent : StatusChangeEvent
    {
        /// <summary>
        /// Clock the window is computed from on each validation; the local time when the
        /// constructor gets none.
        /// </summary>
        private readonly Func<DateTime> Now;

        public ValidableField<DateTime> StartDate { get; private set; }

        public DateTime RegisterDate { get; set; }

        public RetirementDepartureStatusChangeEvent(Func<DateTime> now = null)
        {
            Now = now ?? (() => DateTime.Now);
        }

        protected override void InitFields()
        {
            base.InitFields();

            StartDate = new ValidableField<DateTime>(f =>
            {
                // A default RegisterDate means none was given, and this is reported before any
                // date is compared.
                if (RegisterDate == default(DateTime))
                {
                    ThrowNoDataSetException("No register date set");
                }

                var now = Now();
                // The year and month both come from the shifted date: a January now gives 1
                // December of the previous year, and a mid-March now gives a window of 1 February
                // to 30 April.
                var previousMonth = now.AddMonths(-1);
                var minDate = new DateTime(previousMonth.Year, previousMonth.Month, 1);
                var nextMonth = now.AddMonths(1);
                var maxDate = new DateTime(nextMonth.Year, nextMonth.Month, DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month));

                f.ValidateMinDate(minDate, string.Format(AppResources.StatusChangeDefaultStartDateMinErrorMessage, minDate));
                if (f.IsValid)
                {
                    f.ValidateMinDate(RegisterDate, string.Format(AppResources.StatusChangeDefaultStartDateMinRegisterErrorMessage, RegisterDate));
                }
                if (f.IsValid)
                {
                    f.ValidateMaxDate(maxDate, string.Format(AppResources.StatusChangeDefaultStartDateMaxErrorMessage, maxDate));
                }
            });
        }

        public override void Validate()
        {
            base.Validate();
            StartDate.Validate();
            IsValid = StartDate.IsValid && IsValid;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            StartDate.ClearErrors();
            StartDate.Value = DateTime.Now;
        }
    }
}
