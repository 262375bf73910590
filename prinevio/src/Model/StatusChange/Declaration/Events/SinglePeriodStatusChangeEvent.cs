/*
 * Validates a declaration that covers one period: a start date and an optional end date.
 * InitFields builds each ValidableField with a validator closure, and LoadDefaultValues resets
 * both dates. Validate checks the start date before the end date because the end date is compared
 * with StartDate.Value. RegisterDate must be set before StartDate is validated.
 */
using System;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.StatusChange.Declaration.Events
{
    public class SinglePeriodStatusChangeEvent : StatusChangeEvent, ISinglePeriodStatusChangeEvent
    {
        /// <summary>
        /// Clock for the start-date window. The constructor falls back to DateTime.Now when none is
        /// given, so passing a fixed function makes the window predictable.
        /// </summary>
        private readonly Func<DateTime> Now;
        public ValidableField<DateTime> StartDate { get; private set; }
        public ValidableField<DateTime> EndDate { get; private set; }
        public DateTime RegisterDate { get; set; }
        public bool HasEndDate { get; set; }
        public SinglePeriodStatusChangeEvent(Func<DateTime> now = null) { Now = now ?? (() => DateTime.Now); }
        protected override void InitFields()
        {
            base.InitFields();

            StartDate = new ValidableField<DateTime>((f) =>
            {
                AssertIsDateSet();
                
                StartDate.ClearErrors();
                
                // The window runs from the first day of the previous month to the last day of the
                // next month, both at midnight. AddMonths carries the year, so in January the
                // minimum is the first of December of the year before.
                var now = Now();
                DateTime prevMonth = now.AddMonths(-1);
                DateTime minDate = new DateTime(prevMonth.Year, prevMonth.Month, 1).Date.Add(new TimeSpan(0, 0, 0));
                DateTime nextMonth = now.AddMonths(1);
                DateTime maxDate = new DateTime(nextMonth.Year, nextMonth.Month, DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month)).Date.Add(new TimeSpan(0, 0, 0));
                
                var validationSteps = new System.Collections.Generic.List<Action>
                {
                    () => ((IValidableField<DateTime>)f).ValidateMinDate(minDate, string.Format(AppResources.StatusChangeDefaultStartDateMinErrorMessage, minDate), true),
                    () => ((IValidableField<DateTime>)f).ValidateMinDate(RegisterDate, string.Format(AppResources.StatusChangeDefaultStartDateMinRegisterErrorMessage, RegisterDate), true),
                    () => ((IValidableField<DateTime>)f).ValidateMaxDate(maxDate, string.Format(AppResources.StatusChangeDefaultStartDateMaxErrorMessage, maxDate), true),
                };
                
                int index = 0;
                // The do-while runs at least the first rule and stops at the first failure, so at
                // most one start-date error is reported.
                do
                {
                    validationSteps[index++].Invoke();
                }
                while (StartDate.IsValid && index < validationSteps.Count);
            });

            EndDate = new ValidableField<DateTime>((f) =>
            {
                f.ClearErrors();
                EndDate.ClearErrors();

                // Without a declared end date the field is left with no errors, so any value it
                // holds passes.
                if (HasEndDate)
                    ((IValidableField<DateTime>)f).ValidateMinDate(StartDate.Value, AppResources.StatusChangeDefaultEndDateMinErrorMessage, true);
            });
        }

        private void AssertIsDateSet()
        {
            if (RegisterDate == default(DateTime))
                ThrowNoDataSetException("No register date set");
        }

        public override void Validate()
        {
            base.Validate();

            StartDate.Validate();
            EndDate.Validate();

            // Combines with IsValid as left by base.Validate, so a failure there is kept.
            IsValid = StartDate.IsValid && EndDate.IsValid && IsValid;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            HasEndDate = false;
            StartDate.ClearErrors();
            StartDate.Value = DateTime.Now;
            EndDate.ClearErrors();
            EndDate.Value = DateTime.Now;
        }
    }
}
