/*
 * Holds a start and an end date for a status-update declaration, both checked against the
 * declaration period set on the instance. Each field validates through a private method. That
 * method first requires the period to be set, then uses a caller-supplied delegate if there is
 * one, and the built-in ValidateDate checks otherwise. The end date's lower bound depends on
 * whether the start date is currently valid, so Validate must check StartDate before EndDate.
 */
using System;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Model.StatusUpdate.Utils;
using prinevio.Sources.Res;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.StatusUpdate.Declaration.Events
{
	public class TimePeriodDeclarationEvent : FormModelBase
    {
		public DateTime DeclarationPeriodStartDate { get; set; }
		public DateTime DeclarationPeriodEndDate { get; set; }

        public ValidableField<DateTime> StartDate { get; set; }
        public ValidableField<DateTime> EndDate { get; set; }

        /// <summary>
        /// When set, these replace the built-in check for their field. They receive this event and
        /// the field being validated, and are shared by reference with copies made through
        /// CopyFrom.
        /// </summary>
        public Action<TimePeriodDeclarationEvent, IValidableField<DateTime>> StartDateValidateDelegate { get; set; }
        public Action<TimePeriodDeclarationEvent, IValidableField<DateTime>> EndDateValidateDelegate { get; set; }


        public TimePeriodDeclarationEvent()
        {
            InitFields();
            LoadDefaultValues();
        }

        /// <summary>
        /// Fields are created before CopyFrom writes into them, so the copy never shares field
        /// objects with o.
        /// </summary>
        public TimePeriodDeclarationEvent(TimePeriodDeclarationEvent o) : base(o)
        {
            InitFields();
            CopyFrom(o);
        }

        private void InitFields()
        {
            //StartDate
            StartDate = new ValidableField<DateTime>(ValidateStartDate);

            //EndDate
            EndDate = new ValidableField<DateTime>(ValidateEndDate);
        }

        /// <summary>
        /// Copies values, period and both override delegates only from another
        /// TimePeriodDeclarationEvent. Other types get only the base copy.
        /// </summary>
        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);

            if (e is TimePeriodDeclarationEvent)
            {
                var that = e as TimePeriodDeclarationEvent;
                StartDate.Value = that.StartDate.Value;
                EndDate.Value = that.EndDate.Value;
                DeclarationPeriodEndDate = that.DeclarationPeriodEndDate;
				DeclarationPeriodStartDate = that.DeclarationPeriodStartDate;
				StartDateValidateDelegate = that.StartDateValidateDelegate;
				EndDateValidateDelegate = that.EndDateValidateDelegate;
				OnPropertyChanged(PROPERTY_NAME_IS_MODIFIED);
            }
        }

        /// <summary>
        /// The period check runs even when a custom delegate is set, so an unset period fails
        /// before the delegate is called.
        /// </summary>
        void ValidateStartDate(IValidableField<DateTime> f)
        {
			AssertIsPeriodDateSet();
            if (StartDateValidateDelegate != null)
            {
				StartDateValidateDelegate(this, f); 
            }
            else
            {
                f.ValidateDate(DeclarationPeriodStartDate, DeclarationPeriodEndDate, AppResources.StatusUpdateTimePeriodDetailErrorStartDateMessage, true);
            }
        }

		/// <summary>
		/// Without a delegate, the lower bound is the start date when StartDate is valid, and the
		/// period start otherwise. For example, with a valid start on day 10, ValidateDate gets day
		/// 10 and the period end; with an invalid start, it gets the period start.
		/// </summary>
		void ValidateEndDate(IValidableField<DateTime> f)
		{
			AssertIsPeriodDateSet();
			if (EndDateValidateDelegate != null)
			{
				EndDateValidateDelegate(this, f);
			}
			else
			{
				f.ValidateDate(StartDate.IsValid ? StartDate.Value : DeclarationPeriodStartDate
				               , DeclarationPeriodEndDate
				               , AppResources.StatusUpdateTimePeriodDetailErrorEndDateMessage
				               , true);
			}
		}

		/// <summary>
		/// DateTime.MinValue marks an unset bound. The start is checked before the end.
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
        /// Both dates start at the period start, so a fresh period spans a single day until the
        /// user edits it.
        /// </summary>
        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
			StartDate.Value = DeclarationPeriodStartDate;
			EndDate.Value = DeclarationPeriodStartDate;
        }

		public override object Clone()
		{
			return new TimePeriodDeclarationEvent(this);
		}

		/// <summary>
		/// The order matters: StartDate.IsValid is refreshed before ValidateEndDate reads it to
		/// choose its lower bound.
		/// </summary>
		public override void Validate()
		{
			StartDate.Validate();
			EndDate.Validate();
			IsValid = StartDate.IsValid && EndDate.IsValid;
		}

		public override bool Equals(object obj)
		{
			var o = obj as TimePeriodDeclarationEvent;

			if (o == null)
			{
				return false;
			}
			return o.DeclarationPeriodEndDate.Equals(this.DeclarationPeriodEndDate) && o.DeclarationPeriodStartDate.Equals(this.DeclarationPeriodStartDate) && o.EndDate.Equals(this.EndDate) && o.StartDate.Equals(this.StartDate);
		}

		public override int GetHashCode()
		{
			return this.GetGoodHashCode(DeclarationPeriodEndDate, DeclarationPeriodStartDate, EndDate, StartDate);
		}
	}
}
