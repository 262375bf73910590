/*
 * Holds a return-to-work declaration made of four fields. The start date has the same window and
 * registration checks as the retirement departure. The contract type and the working time must
 * both be chosen. The end date is checked only for a fixed-term contract. The base constructor
 * calls InitFields and then LoadDefaultValues, which leaves both choices on UNKNOW so they fail
 * until the user picks them. Validate runs the check of every field and combines them with the
 * base answer result. RegisterDate must be set first.
 */
using System;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.StatusChange.Declaration.Enum;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.StatusChange.Declaration.Events
{
    /// <summary>
    /// Return to work: a start date (same window as the other changes), the contract type and
    /// the working time, both to be chosen, and an end date for a fixed-term contract (CDD) only.
    /// </summary>
    public class ReturnToWorkStatusChangeEvent : StatusChangeEvent
    {
        /// <summary>
        /// Clock the start date window is computed from; the local time by default.
        /// </summary>
        private readonly Func<DateTime> Now;

        public ValidableField<DateTime> StartDate { get; private set; }

        public ValidableField<DateTime> EndDate { get; private set; }

        public ValidableField<StatusChangeContractType> ContractType { get; private set; }

        public ValidableField<StatusChangeWorkTime> WorkTime { get; private set; }

        public DateTime RegisterDate { get; set; }

        public ReturnToWorkStatusChangeEvent(Func<DateTime> now = null)
        {
            Now = now ?? (() => DateTime.Now);
        }

        protected override void InitFields()
        {
            base.InitFields();

            StartDate = new ValidableField<DateTime>(f =>
            {
                if (RegisterDate == default(DateTime))
                {
                    ThrowNoDataSetException("No register date set");
                }

                var now = Now();
                var previousMonth = now.AddMonths(-1);
                var minDate = new DateTime(previousMonth.Year, previousMonth.Month, 1);
                var nextMonth = now.AddMonths(1);
                // Last day of the month after now: a mid-January now gives the 28th or 29th of
                // February, depending on the year.
                var maxDate = new DateTime(nextMonth.Year, nextMonth.Month, DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month));

                // Each later check runs only while the field is still valid, so at most one of the
                // three messages is shown, in this order.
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

            // Reads ContractType and StartDate when it runs, not when it is built, so fields
            // created after it exist by then. For any other contract type the errors are only
            // cleared and the end date is valid.
            EndDate = new ValidableField<DateTime>(f =>
            {
                f.ClearErrors();
                if (ContractType.Value == StatusChangeContractType.CDD)
                {
                    // Compares with the value of StartDate whatever its validity, so an end date
                    // before a rejected start date still fails here.
                    f.ValidateMinDate(StartDate.Value, AppResources.StatusChangeDefaultEndDateMinErrorMessage);
                }
            });

            ContractType = new ValidableField<StatusChangeContractType>(f =>
            {
                f.ClearErrors();
                if (f.Value == StatusChangeContractType.UNKNOW)
                {
                    f.AddError(AppResources.StatusChangeDefaultMandatoryErrorMessage);
                }
            });

            WorkTime = new ValidableField<StatusChangeWorkTime>(f =>
            {
                f.ClearErrors();
                if (f.Value == StatusChangeWorkTime.UNKNOW)
                {
                    f.AddError(AppResources.StatusChangeDefaultMandatoryErrorMessage);
                }
            });
        }

        public override void Validate()
        {
            base.Validate();
            StartDate.Validate();
            EndDate.Validate();
            ContractType.Validate();
            WorkTime.Validate();
            // Every field is validated before the combination, so each shows its own errors even
            // when an earlier one failed.
            IsValid = StartDate.IsValid && EndDate.IsValid && ContractType.IsValid && WorkTime.IsValid && IsValid;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            StartDate.ClearErrors();
            StartDate.Value = DateTime.Now;
            EndDate.ClearErrors();
            EndDate.Value = DateTime.Now;
            ContractType.ClearErrors();
            ContractType.Value = StatusChangeContractType.UNKNOW;
            WorkTime.ClearErrors();
            WorkTime.Value = StatusChangeWorkTime.UNKNOW;
        }
    }
}
