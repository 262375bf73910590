/*
 * Form model for a monthly work declaration with two text fields, worked hours and salary, each
 * checked by its own rule when Validate runs. Worked hours are required and bounded twice: first
 * by a fixed range of 1 to 999, then by 15 hours for each day up to ExpiryDate's day of the month.
 * ExpiryDate must therefore be set before validation, or the hours rule throws. Salary is optional
 * and is checked only when filled. Copying and cloning carry the field values and ExpiryDate.
 */
using System;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using NormeZo.Utils.Extensions.Objects;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Res;
using System.Diagnostics.CodeAnalysis;

namespace prinevio.Sources.Model.StatusUpdate.Declaration.Events
{
    [SuppressMessage("Diagnostics", "T011 : Missing or empty Object Hash code method override.")]
    public class WorkDeclarationEvent : FormModelBase
    {
        /// <summary>
        /// Number of worked hours
        /// </summary>
        public ValidableField<string> WorkedHours { get; set; }

        /// <summary>
        /// Salary.
        /// </summary>
        public ValidableField<string> Salary { get; set; }

        /// <summary>
        /// Supplies the day count for the worked-hours ceiling. If it is left at DateTime.MinValue,
        /// worked-hours validation throws instead of recording a field error.
        /// </summary>
        public DateTime ExpiryDate { get; set; }

        public WorkDeclarationEvent()
        {
            // The fields must exist before LoadDefaultValues writes their values.
            InitFields();
            LoadDefaultValues();
        }

        public WorkDeclarationEvent(WorkDeclarationEvent o) : base(o)
        {
            // CopyFrom writes into the field objects, so they are created first. The copy
            // therefore gets its own field objects rather than sharing the source's.
            InitFields();
            CopyFrom(o);
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);
            // For a model of another type, only what base.CopyFrom copies is taken over.
            if (e is WorkDeclarationEvent)
            {
                var evt = e as WorkDeclarationEvent;
                // Only the values are copied here, not the fields' validity state or error
                // messages.
                WorkedHours.Value = evt.WorkedHours.Value;
                Salary.Value = evt.Salary.Value;
                ExpiryDate = evt.ExpiryDate;
                // A single modified notification is raised after all values are set.
                OnPropertyChanged(FormModelBase.PROPERTY_NAME_IS_MODIFIED);
            }
        }

        //###########################################################
        //#######################INITIALIZATION#######################
        //###########################################################

        /// <summary>
        /// Init fields.
        /// </summary>
        private void InitFields()
        {
            WorkedHours = new ValidableField<string>(ValidateWorkedHours);
            Salary = new ValidableField<string>(ValidateSalary);
        }

        //###########################################################
        //#######################VALIDATION RULES####################
        //###########################################################

        /// <summary>
        /// Performs the work declaration event validation.
        /// </summary>
        public override void Validate()
        {
            WorkedHours.Validate();
            Salary.Validate();

            // Worked hours are checked for emptiness here as well as through the field's validity.
            // Salary needs only its field to be valid, because its rule accepts an empty value.
            IsValid = !string.IsNullOrEmpty(WorkedHours.Value) && WorkedHours.IsValid && Salary.IsValid;
        }

        /// <summary>
        /// Validates the worked hours.
        /// </summary>
        /// <param name="field">Field.</param>
        private void ValidateWorkedHours(IValidableField<string> field)
        {
            AssertIsExpiryDateSet();
            field.ValidateNumeric(
                1,
                999,
                AppResources.StatusUpdateWorkDetailErrorHoursFormatMessage);

            // The ceiling check runs only after the format check passes, so a badly formatted
            // value keeps the format error.
            if (field.IsValid)
            {
                // Example: an ExpiryDate on the 30th gives 15 × 30 = 450 hours. A value of 500
                // passes the 1 to 999 check but fails here, and on the 28th the ceiling is 420.
                int maxHourPerMonth = 15 * ExpiryDate.Day;
                field.ValidateNumeric(
                    1,
                    maxHourPerMonth,
                    AppResources.StatusUpdateWorkDetailErrorHoursMaxValueMessage);
            }
        }
        
        private void AssertIsExpiryDateSet()
        {
            if (ExpiryDate == DateTime.MinValue){
                ThrowNoDataSetException("No start date set");
            }
        }

        /// <summary>
        /// Validates the salary.
        /// </summary>
        /// <param name="field">Field.</param>
        private void ValidateSalary(IValidableField<string> field)
        {
            // Errors are cleared first. An empty salary skips validation and would otherwise keep
            // an error from an earlier run.
            field.ClearErrors();
            if (!string.IsNullOrEmpty(field.Value))
            {
                // Zero is accepted, so a declared salary may range from 0 to 99999.
                field.ValidateNumeric(
                    0,
                    99999,
                    AppResources.StatusUpdateWorkDetailErrorSalaryMessage);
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
            // Both fields start empty. Empty worked hours fail Validate, so a fresh model stays
            // invalid until hours are entered.
            WorkedHours.Value = string.Empty;
            Salary.Value = string.Empty;
        }

        public override object Clone()
        {
            // Cloning goes through the copy constructor, so the clone gets new field objects
            // holding the same values.
            return new WorkDeclarationEvent(this);
        }

        public override bool Equals(object obj)
        {
            WorkDeclarationEvent that = obj as WorkDeclarationEvent;
            if (that == null)
            {
                return false;
            }
            return that.ExpiryDate == ExpiryDate
                    && that.Salary.Equals(Salary)
                    && that.WorkedHours.Equals(WorkedHours);
        }

        public override int GetHashCode()
        {
            // Uses the same three members that Equals compares.
            return this.GetGoodHashCode(ExpiryDate, Salary, WorkedHours);
        }
    }
}
