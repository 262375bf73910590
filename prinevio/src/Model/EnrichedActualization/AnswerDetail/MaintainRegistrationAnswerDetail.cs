/*
 * Holds one answer to maintaining a registration: a reason chosen from three resource texts and a
 * start date that must fall inside the declaration period. Both fields are ValidableField
 * instances whose validation callbacks live here, and Validate runs them and combines their
 * results into IsValid. The declaration period dates must be set before Validate runs, because the
 * start date check first calls AssertIsPeriodDateSet. IsStartDateDefined tells whether a date was
 * entered, since the field always holds some DateTime.
 */
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Res;
using System;
using System.Collections.Immutable;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail
{
    public class MaintainRegistrationAnswerDetail : FormModelBase
    {
        public ImmutableList<string> ReasonsItems { get; private set; }

        public ValidableField<string> Reason { get; set; }
        public ValidableField<DateTime> StartDate { get; set; }
        private bool _isStartDateDefined;

        public DateTime DeclarationPeriodStartDate { get; set; }
        public DateTime DeclarationPeriodEndDate { get; set; }

        public MaintainRegistrationAnswerDetail()
        {
            // The fields must exist before LoadDefaultValues, which writes into them; swapping the
            // two calls would dereference null fields.
            InitFields();
            LoadDefaultValues();
        }
        public MaintainRegistrationAnswerDetail(MaintainRegistrationAnswerDetail o) : base(o)
        {
            InitFields();
            CopyFrom(o);
        }

        private void InitFields()
        {
            StartDate = new ValidableField<DateTime>(ValidateStartDate);
            Reason = new ValidableField<string>(ValidateReason);
            ReasonsItems = ImmutableList.Create(AppResources.EnrichedActualizationMaintainRegistrationReasonReturnToWork,
                AppResources.EnrichedActualizationMaintainRegistrationReasonRetirement,
                AppResources.EnrichedActualizationMaintainRegistrationReasonOther);
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);
            if (e is MaintainRegistrationAnswerDetail a)
            {
                // Value, validity and error message are copied together, so the copy shows the
                // same errors without running validation again.
                StartDate.Value         = a.StartDate.Value;
                StartDate.IsValid       = a.StartDate.IsValid;
                StartDate.ErrorMessage  = a.StartDate.ErrorMessage;

                Reason.Value            = a.Reason.Value;
                Reason.IsValid          = a.Reason.IsValid;
                Reason.ErrorMessage     = a.Reason.ErrorMessage;

                DeclarationPeriodStartDate = a.DeclarationPeriodStartDate;
                DeclarationPeriodEndDate = a.DeclarationPeriodEndDate;
                IsStartDateDefined = a.IsStartDateDefined;

                OnPropertyChanged(nameof(IsModified));
            }
        }

        private void AssertIsPeriodDateSet()
        {
            // DateTime.MinValue stands for a period bound that has not been set.
            if (DeclarationPeriodStartDate == DateTime.MinValue)
                ThrowNoDataSetException("No start date set");
            if (DeclarationPeriodEndDate == DateTime.MinValue)
                ThrowNoDataSetException("No end date set");
        }

        public override void Validate()
        {
            StartDate.Validate();
            Reason.Validate();

            IsValid = StartDate.IsValid && Reason.IsValid;
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            LoadDefaultReasonValues();
            LoadDefaultDateValues();
        }

        public void LoadDefaultDateValues()
        {
            // During construction the period start is still DateTime.MinValue, so the date set
            // here is only a placeholder. IsStartDateDefined false marks it as not entered.
            StartDate.Value = DeclarationPeriodStartDate;
            StartDate.ClearErrors();
            IsStartDateDefined = false;
        }

        public void LoadDefaultReasonValues()
        {
            Reason.Value = "";
            Reason.ClearErrors();
        }

        public override object Clone()
        {
            return new MaintainRegistrationAnswerDetail(this);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is MaintainRegistrationAnswerDetail e))
                return false;

            // The period dates and ReasonsItems take no part in equality. Two details with the
            // same reason, start date and flag are equal even when their periods differ.
            return e.Reason.Equals(Reason) && e.StartDate.Equals(StartDate) && e.IsStartDateDefined.Equals(IsStartDateDefined);
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(Reason, StartDate, IsStartDateDefined);
        }

        private void ValidateStartDate(IValidableField<DateTime> f)
        {
            AssertIsPeriodDateSet();

            // The mandatory check depends on IsStartDateDefined. The range check runs only when
            // the mandatory check passed, so a missing date never receives the range message.
            f.ValidateMandatoryDate(IsStartDateDefined, AppResources.EnrichedActualizationMaintainRegistrationDateMandatoryMessage);
            if (f.IsValid)
                f.ValidateDate(DeclarationPeriodStartDate, DeclarationPeriodEndDate, AppResources.EnrichedActualizationMaintainRegistrationDateMinMaxMessage);
        }

        private void ValidateReason(IValidableField<string> f)
        {
            f.ValidateMandatory(AppResources.EnrichedActualizationMaintainRegistrationReasonMandatoryMessage);
        }

        public bool IsStartDateDefined
        {
            get => _isStartDateDefined;
            set
            {
                if (_isStartDateDefined != value)
                {
                    _isStartDateDefined = value;
                    OnPropertyChanged();
                }
            }
        }
    }
}
