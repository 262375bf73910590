/*
 * Holds the answer detail for a disability or retirement situation: one start date that must be
 * marked as defined and must fall inside the declaration period. LoadDefaultValues seeds the date
 * from the period start, and Validate runs the field's callback ValidateStartDate and stores the
 * outcome in IsValid. CopyFrom and Clone carry the date, its validation state and the defined flag
 * across instances.
 */
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Res;
using Plugin.Settings.Abstractions;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.DisabilityAndRetirement
{
    public class DisabilityAndRetirementAnswerDetail : SpecialSituationAnswerDetail
    {
        public ValidableField<System.DateTime> StartDate { get; set; }

        private bool _isStartDateDefined;
        /// <summary>
        /// Raises a change notification only when the value actually changes.
        /// </summary>
        public bool IsStartDateDefined
        {
            get
            {
                return _isStartDateDefined;
            }
            set
            {
                if (_isStartDateDefined != value)
                {
                    _isStartDateDefined = value;
                    OnPropertyChanged(nameof(IsStartDateDefined));
                }
            }
        }

        public DisabilityAndRetirementAnswerDetail() { }

        public DisabilityAndRetirementAnswerDetail(DisabilityAndRetirementAnswerDetail o) : base(o)
        {
        }

        protected override void InitFields()
        {
            // The field is bound to ValidateStartDate, so StartDate.Validate runs the period
            // checks below.
            StartDate = new ValidableField<System.DateTime>(ValidateStartDate);
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();

            StartDate.Value = DeclarationPeriodStartDate;
            IsStartDateDefined = false;
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);

            if (e is DisabilityAndRetirementAnswerDetail answerDetail)
            {
                StartDate.Value = answerDetail.StartDate.Value;
                StartDate.IsValid = answerDetail.StartDate.IsValid;
                StartDate.ErrorMessage = answerDetail.StartDate.ErrorMessage;
                IsStartDateDefined = answerDetail.IsStartDateDefined;
                // Listeners of IsModified are notified after all copied values are in place.
                OnPropertyChanged(nameof(IsModified));
            }
        }

        public override object Clone() => new DisabilityAndRetirementAnswerDetail(this);

        protected override bool InternalEquals(object obj)
        {
            return obj is DisabilityAndRetirementAnswerDetail detail &&
                     detail.StartDate.Equals(StartDate) &&
                     detail.IsStartDateDefined.Equals(IsStartDateDefined);
        }

        public override int GetHashCode() => ObjectHashCodeExtensions.GetGoodHashCode(this, StartDate, IsStartDateDefined);

        public override void Validate()
        {
            StartDate.Validate();
            IsValid = StartDate.IsValid;
        }

        private void ValidateStartDate(IValidableField<System.DateTime> f)
        {
            AssertIsPeriodDateSet();
            // The range check runs only if the mandatory check passed, so an undefined date
            // reports only the mandatory message.
            f.ValidateMandatoryDate(IsStartDateDefined, AppResources.EnrichedActualizationDisabilityAndRetirementStartDateMandatoryMessage);
            if (f.IsValid)
            {
                f.ValidateDate(DeclarationPeriodStartDate, DeclarationPeriodEndDate, AppResources.EnrichedActualizationDisabilityAndRetirementDateMinMaxMessage);
            }
        }

        /// <summary>
        /// DateTime.MinValue marks an unset period bound, and in that case validation throws
        /// instead of reporting a field error.
        /// </summary>
        private void AssertIsPeriodDateSet()
        {
            if (DeclarationPeriodStartDate == System.DateTime.MinValue)
            {
                ThrowNoDataSetException("No start date set");
            }

            if (DeclarationPeriodEndDate == System.DateTime.MinValue)
            {
                ThrowNoDataSetException("No end date set");
            }
        }

    }
}
