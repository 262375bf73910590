/*
 * Holds one training or internship entry: an optional name and a start and end date checked
 * against the declaration period and against each other. The base constructor calls InitFields and
 * then LoadDefaultValues or CopyFrom, which is why both constructors here have empty bodies. Each
 * date has an IsXDefined flag telling whether a value was entered, because the fields always hold
 * a DateTime. Validate runs the three field validators and combines them. The date validators read
 * the other date's value and flag, not its validity, and both require the declaration period to be
 * set.
 */
using System;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Res;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.TrainingAndInternship
{
    public class TrainingAndInternshipAnswerDetail : SpecialSituationAnswerDetail
    {
        public ValidableField<string> Name { get; set; }
        public ValidableField<DateTime> StartDate { get; set; }
        public ValidableField<DateTime> EndDate { get; set; }
        private bool _isStartDateDefined;
        private bool _isEndDateDefined;

        public TrainingAndInternshipAnswerDetail()
        {
        }

        public TrainingAndInternshipAnswerDetail(TrainingAndInternshipAnswerDetail o) : base(o)
        {
        }

        protected override void InitFields()
        {
            StartDate = new ValidableField<DateTime>(ValidateStartDate);
            EndDate = new ValidableField<DateTime>(ValidateEndDate);
            Name = new ValidableField<string>(ValidateName);
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();
            Name.Value = "";
            // This runs from the base constructor while the period start is still
            // DateTime.MinValue, so both dates are placeholders until their defined flags are set.
            StartDate.Value = DeclarationPeriodStartDate;
            IsStartDateDefined = false;
            EndDate.Value = DeclarationPeriodStartDate;
            IsEndDateDefined = false;
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);

            if (e is TrainingAndInternshipAnswerDetail o)
            {
                // Value, validity and error message are copied together, so the copy shows the
                // same errors without validating again.
                StartDate.Value         = o.StartDate.Value;
                StartDate.IsValid       = o.StartDate.IsValid;
                StartDate.ErrorMessage  = o.StartDate.ErrorMessage;

                EndDate.Value           = o.EndDate.Value;
                EndDate.IsValid         = o.EndDate.IsValid;
                EndDate.ErrorMessage    = o.EndDate.ErrorMessage;

                Name.Value              = o.Name.Value;
                Name.IsValid            = o.Name.IsValid;
                Name.ErrorMessage       = o.Name.ErrorMessage;

                IsStartDateDefined      = o.IsStartDateDefined;
                IsEndDateDefined        = o.IsEndDateDefined;

                OnPropertyChanged(nameof(IsModified));
            }
        }
        
        public override object Clone()
        {
            return new TrainingAndInternshipAnswerDetail(this);
        }

        protected override bool InternalEquals(object obj)
        {
            // The Id and the period dates are left out of equality.
            return obj is TrainingAndInternshipAnswerDetail e &&
                   e.Name.Equals(Name) &&
                   e.StartDate.Equals(StartDate) &&
                   e.EndDate.Equals(EndDate) &&
                   e.IsStartDateDefined.Equals(IsStartDateDefined) &&
                   e.IsEndDateDefined.Equals(IsEndDateDefined);
        }

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(Name, StartDate, EndDate, IsStartDateDefined, IsEndDateDefined);
        }
        
        public override void Validate()
        {
            Name.Validate();
            StartDate.Validate();
            EndDate.Validate();
            
            IsValid = Name.IsValid && StartDate.IsValid && EndDate.IsValid;
        }
        
        private void ValidateName(IValidableField<string> f)
        {
            // The name is optional: errors are cleared first, and a null or empty name passes;
            // only a non-empty name is checked with the bounds 1 and 300.
            f.ClearErrors();
            if (!string.IsNullOrEmpty(f.Value))
            {
                f.ValidateText(1, 300, AppResources.EnrichedActualizationTrainingAndInternshipNameBadFormatMessage);
            }
        }

        private void ValidateStartDate(IValidableField<DateTime> f)
        {
            AssertIsPeriodDateSet();

            f.ValidateMandatoryDate(IsStartDateDefined, AppResources.EnrichedActualizationTrainingAndInternshipStartDateMandatoryMessage);

            if (f.IsValid)
            {
                // The message names the full period even when an entered end date narrows the
                // allowed range.
                var message = string.Format(AppResources.EnrichedActualizationTrainingAndInternshipStartDateMinMaxMessage, DeclarationPeriodStartDate, DeclarationPeriodEndDate);

                if (IsEndDateDefined)
                {
                    // With an end date entered, the upper bound is the earlier of that date and
                    // the period end. For a period from the 1st to the 31st and an end date on the
                    // 20th, the start must lie between the 1st and the 20th; without an end date
                    // it may fall anywhere from the 1st to the 31st.
                    f.ValidateDate(DeclarationPeriodStartDate, EndDate.Value < DeclarationPeriodEndDate ? EndDate.Value : DeclarationPeriodEndDate, message);
                }
                else
                {
                    f.ValidateDate(DeclarationPeriodStartDate, DeclarationPeriodEndDate, message);
                }
            }
        }

        private void ValidateEndDate(IValidableField<DateTime> f)
        {
            AssertIsPeriodDateSet();
            
            f.ValidateMandatoryDate(IsEndDateDefined, AppResources.EnrichedActualizationTrainingAndInternshipEndDateMandatoryMessage);

            if (f.IsValid)
            {
                // The message is formatted with the period start only, even when the entered start
                // date is the bound used.
                var message = string.Format(AppResources.EnrichedActualizationTrainingAndInternshipEndDateMinMaxMessage, DeclarationPeriodStartDate);

                // The end date has only a lower bound: the entered start date when one is defined,
                // otherwise the period start. It may therefore lie after the period end.
                if (IsStartDateDefined)
                {
                    f.ValidateMinDate(StartDate.Value, message);
                }
                else
                {
                    f.ValidateMinDate(DeclarationPeriodStartDate, message);
                }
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

        public bool IsEndDateDefined
        {
            get => _isEndDateDefined;
            set
            {
                if (_isEndDateDefined != value)
                {
                    _isEndDateDefined = value;
                    OnPropertyChanged();
                }
            }
        }
    }
}
