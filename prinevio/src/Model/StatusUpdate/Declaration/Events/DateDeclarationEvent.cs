/*
 * Holds a single date for a status-update declaration and checks it against the declaration
 * period. That period is set on the instance by its owner. The constructors create the Date field
 * before loading defaults or copying, since both steps write to it. Clone goes through the copy
 * constructor, so a clone gets its own field with the same value and period.
 */
using System;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Res;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.StatusUpdate.Declaration.Events
{
    public class DateDeclarationEvent : FormModelBase
    {
		public ValidableField<DateTime> Date { get; set; }
        public DateTime DeclarationPeriodStartDate { get; set; }
        public DateTime DeclarationPeriodEndDate { get; set; }

		public DateDeclarationEvent()
		{
			InitFields();
			LoadDefaultValues();
        }

        /// <summary>
        /// InitFields runs before CopyFrom so the copy writes into its own new Date field, not into
        /// the field of o.
        /// </summary>
        public DateDeclarationEvent(DateDeclarationEvent o) : base(o)
        {
            InitFields();
            CopyFrom(o);
        }

		private void InitFields()
		{
			// The validator reads DeclarationPeriodStartDate and DeclarationPeriodEndDate when it
			// runs. Calling Validate before both are set goes through ThrowNoDataSetException.
			Date = new ValidableField<DateTime>(f =>
			{
				AssertIsPeriodDateSet();
				f.ValidateDate(DeclarationPeriodStartDate, DeclarationPeriodEndDate, AppResources.StatusUpdateTimePeriodDetailErrorStartDateMessage, true);
			});
		}

        /// <summary>
        /// The date and period are copied only when e is a DateDeclarationEvent. Other models get
        /// only base.CopyFrom.
        /// </summary>
        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);

            if (e is DateDeclarationEvent)
            {
                var that = e as DateDeclarationEvent;
                Date.Value = that.Date.Value;
				DeclarationPeriodStartDate = that.DeclarationPeriodStartDate;
				DeclarationPeriodEndDate = that.DeclarationPeriodEndDate;
				OnPropertyChanged(PROPERTY_NAME_IS_MODIFIED);
            } 
        }

		/// <summary>
		/// DateTime.MinValue is the unset marker for both bounds. The start is checked before the
		/// end.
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

        public override void Validate()
        {
            Date.Validate();
            IsValid = Date.IsValid;
        }

        /// <summary>
        /// Resets Date to the period start as it stands at call time. Set the period first when
        /// defaults should land inside it.
        /// </summary>
        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            Date.Value = DeclarationPeriodStartDate;
        }

		public override object Clone()
		{
			return new DateDeclarationEvent(this);
		}

		public override bool Equals(object obj)
		{
			var o = obj as DateDeclarationEvent;

			if (o == null)
			{
				return false;
			}
			return o.Date.Equals(this.Date) && o.DeclarationPeriodEndDate.Equals(this.DeclarationPeriodEndDate) && o.DeclarationPeriodStartDate.Equals(this.DeclarationPeriodStartDate);
		}

		/// <summary>
		/// Uses the same three members that Equals compares.
		/// </summary>
		public override int GetHashCode()
		{
			return this.GetGoodHashCode(Date, DeclarationPeriodEndDate, DeclarationPeriodStartDate);
		}
	}
}
