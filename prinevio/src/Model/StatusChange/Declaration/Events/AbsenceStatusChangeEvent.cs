/*
 * Validates an absence declaration's start and end dates against a clock that tests can inject,
 * defaulting to the system time. InitFields builds each date field with a rule closure that runs
 * when that field is validated. Validate runs StartDate before EndDate because the end date's
 * lower bound is StartDate.Value. RegisterDate must be assigned before StartDate is validated, or
 * AssertIsDateSet stops validation.
 */
using System;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.StatusChange.Declaration.Events
{
    public class AbsenceStatusChangeEvent : StatusChangeEvent
    {

        /// <summary>
        /// The clock is read on each validation rather than once, so the bounds follow the current
        /// day even if the event lives a long time.
        /// </summary>
        private readonly Func<DateTime> Now;
        public ValidableField<DateTime> StartDate { get; private set; }

        public ValidableField<DateTime> EndDate { get; private set; }

        public DateTime RegisterDate { get; set; }

        public AbsenceStatusChangeEvent(Func<DateTime> now = null)
        {
            Now = now ?? (() => DateTime.Now);
        }

        protected override void InitFields()
        {
            base.InitFields();

            StartDate = new ValidableField<DateTime>(f =>
            {
                AssertIsDateSet();
                var now = Now();
                // Adding one day gives tomorrow's midnight, so today itself fails the minimum
                // check.
                var tomorrow = now.Date.Add(new TimeSpan(1, 0, 0, 0));
                // For a now in mid-January, nextMonth falls in mid-February and endOfNextMonth is
                // midnight at the start of February's last day. AddMonths clamps the day, so a now
                // on the 31st still lands inside the following month.
                var nextMonth = now.AddMonths(1);
                var endOfNextMonth = new DateTime(nextMonth.Year, nextMonth.Month, DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month));

                f.ValidateMinDate(tomorrow, string.Format(AppResources.StatusChangeDefaultStartDateMinErrorMessage, tomorrow));

                // Each later rule runs only if the field is still valid after the previous one, so
                // the checks go in order: tomorrow, then RegisterDate, then the end of next month.
                if (StartDate.IsValid)
                {
                    f.ValidateMinDate(RegisterDate, string.Format(AppResources.StatusChangeDefaultStartDateMinRegisterErrorMessage, RegisterDate));

                    if (StartDate.IsValid)
                    {
                        f.ValidateMaxDate(endOfNextMonth, string.Format(AppResources.StatusChangeDefaultStartDateMaxErrorMessage, endOfNextMonth));
                    }
                }
            });
            EndDate = new ValidableField<DateTime>(f =>
            {
                // The lower bound is StartDate.Value, used without checking whether StartDate
                // itself passed; the upper bound is recomputed from the clock the same way as for
                // StartDate.
                f.ValidateMinDate(StartDate.Value, AppResources.StatusChangeDefaultEndDateMinErrorMessage);
                if (EndDate.IsValid)
                {
                    var now = Now();
                    var nextMonth = now.AddMonths(1);
                    var endOfNextMonth = new DateTime(nextMonth.Year, nextMonth.Month, DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month));
                    f.ValidateMaxDate(endOfNextMonth, string.Format(AppResources.StatusChangeDefaultEndDateMaxErrorMessage, endOfNextMonth));
                }
            });

        }

        private void AssertIsDateSet()
        {
            // MinValue is the default of an unassigned DateTime, so it marks a register date that
            // was never set.
            if (this.RegisterDate == DateTime.MinValue)
            {
                ThrowNoDataSetException("No register date set");
            }
        }

        public override void Validate()
        {
            base.Validate();

            StartDate.Validate();
            EndDate.Validate();
            // Folds in the result of base.Validate, so the event is valid only when the base
            // checks and both date fields pass.
            IsValid = StartDate.IsValid && EndDate.IsValid && IsValid;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            StartDate.ClearErrors();
            StartDate.Value = DateTime.Now;
            EndDate.ClearErrors();
            EndDate.Value = DateTime.Now;
        }

    }
}
