/*
 * Holds a date and a reason for a status-update declaration, each in a ValidableField. The fields
 * are checked against the declaration period and a fixed list of reasons. Both constructors build
 * the fields first, then either load defaults or copy another instance, because those steps write
 * to the fields. The period dates are plain properties that the owner sets before validation. The
 * Date validator reads them at validation time, not at construction.
 */
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using System;
using prinevio.Sources.Model.StatusUpdate.Utils;
using prinevio.Sources.Res;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.StatusUpdate.Declaration.Events
{
    public class DateAndReasonDeclarationEvent : FormModelBase
    {
		public ValidableField<DateTime> Date { get; private set; }
		public ValidableField<string> Reason { get; private set; }

        public DateTime DeclarationPeriodStartDate { get; set; }

        public DateTime DeclarationPeriodEndDate { get; set; }

        /// <summary>
        /// With no period set yet, LoadDefaultValues puts the default DateTime into Date.
        /// </summary>
        public DateAndReasonDeclarationEvent()
		{
			InitFields();
			LoadDefaultValues();
        }

		/// <summary>
		/// base(o) copies the base state, InitFields creates new field objects so the copy shares
		/// none with o, and CopyFrom then fills them.
		/// </summary>
		public DateAndReasonDeclarationEvent(DateAndReasonDeclarationEvent o) : base(o)
		{
			InitFields();
			CopyFrom(o);
		}

        private void InitFields()
		{
			// The lambda captures this, so it reads the period dates current when validation runs.
			// It fails through AssertIsPeriodDateSet if either date is still DateTime.MinValue.
			Date = new ValidableField<DateTime>(f =>
			{
				AssertIsPeriodDateSet();
				f.ValidateDate(DeclarationPeriodStartDate, DeclarationPeriodEndDate, AppResources.StatusUpdateTimePeriodDetailErrorStartDateMessage, true);
			});

			// A reason is accepted only if IndexOf finds it in
			// StopLookingForAJobReasonHelper.ReasonList. Errors are cleared first so that one
			// validation run adds at most this one error.
			Reason = new ValidableField<string>(f =>
			{
				Reason.ClearErrors();
				if (StopLookingForAJobReasonHelper.ReasonList.IndexOf(f.Value) < 0)
				{
					Reason.AddError(AppResources.StatusUpdateDateAndReasonDetailErrorReasonMessage);
				}
			});
        }

        /// <summary>
        /// Only an instance of this same type copies the period, date and reason. Any other
        /// IFormModel gets just the base copy, with no IsModified notification from here.
        /// </summary>
        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);

            if (e is DateAndReasonDeclarationEvent)
            {
                var that = e as DateAndReasonDeclarationEvent;
				DeclarationPeriodStartDate = that.DeclarationPeriodStartDate;
				DeclarationPeriodEndDate = that.DeclarationPeriodEndDate;
				Date.Value = that.Date.Value;
                Reason.Value = that.Reason.Value;
                OnPropertyChanged(PROPERTY_NAME_IS_MODIFIED);
            }    
        }

		/// <summary>
		/// DateTime.MinValue marks a period bound as unset. The start date is checked first, so it
		/// is reported when both are missing.
		/// </summary>
		void AssertIsPeriodDateSet() 
		{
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
        /// Both fields are validated before they are combined, so each one gets its own errors even
        /// when the other fails.
        /// </summary>
        public override void Validate()
        {
            Date.Validate();
            Reason.Validate();
            IsValid = Date.IsValid && Reason.IsValid;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
			Date.Value = DeclarationPeriodStartDate;
			Reason.Value = "";
        }

		public override object Clone()
		{
			return new DateAndReasonDeclarationEvent(this);
		}

		public override bool Equals(object obj)
		{
			var o = obj as DateAndReasonDeclarationEvent;

			if (o == null)
			{
				return false;
			}
			return o.Date.Equals(this.Date) && o.DeclarationPeriodEndDate.Equals(this.DeclarationPeriodEndDate) && o.DeclarationPeriodStartDate.Equals(this.DeclarationPeriodStartDate) && o.Reason.Equals(this.Reason);
		}

		/// <summary>
		/// Hashes the same four members that Equals compares, keeping equal instances on equal hash
		/// codes.
		/// </summary>
		public override int GetHashCode()
		{
			return this.GetGoodHashCode(Date, DeclarationPeriodEndDate, DeclarationPeriodStartDate, Reason);
		}
	}
}
