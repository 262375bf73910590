/*
 * Holds the answer detail for sick leave or birth-related leave: a start date and an end date
 * whose rules depend on Type. For maternity leave only the start date is checked against the
 * declaration period, and the end field is forced valid. For other types the start date must not
 * pass the defined end date or the period end, and the end date must not precede the start date.
 * Validate runs the start check before the end check and combines both into IsValid. CopyFrom and
 * Clone carry Type, both dates with their validation state, and both defined flags.
 */
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Res;
using Plugin.Settings.Abstractions;
using NormeZo.Utils.Extensions.Objects;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.SpecialSituations.SickAndBirth
{
    public class SickAndBirthAnswerDetail : SpecialSituationAnswerDetail
    {
        public SickAndBirthAnswerDetailType Type { get; set; }

        public ValidableField<System.DateTime> StartDate { get; set; }

        public ValidableField<System.DateTime> EndDate { get; set; }

        private bool _isStartDateDefined;
        /// <summary>
        /// Both defined-flag setters raise a change notification only when the value actually
        /// changes.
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

        private bool _isEndDateDefined;
        public bool IsEndDateDefined
        {
            get
            {
                return _isEndDateDefined;
            }
            set
            {
                if (_isEndDateDefined != value)
                {
                    _isEndDateDefined = value;
                    OnPropertyChanged(nameof(IsEndDateDefined));
                }
            }
        }

        public SickAndBirthAnswerDetail() { }

        public SickAndBirthAnswerDetail(SickAndBirthAnswerDetail o) : base(o)
        {
        }

        protected override void InitFields()
        {
            // Each field is bound to its own callback, and each callback reads the other field's
            // value, so the two dates are validated against each other.
            StartDate = new ValidableField<System.DateTime>(ValidateStartDate);
            EndDate = new ValidableField<System.DateTime>(ValidateEndDate);
        }

        public override void LoadDefaultValues()
        {
            base.LoadDefaultValues();

            StartDate.Value = DeclarationPeriodStartDate;
            IsStartDateDefined = false;
            // The end date is also seeded from the period start, not the period end, and both
            // dates start out undefined.
            EndDate.Value = DeclarationPeriodStartDate;
            IsEndDateDefined = false;
        }

        public override void CopyFrom(IFormModel e)
        {
            base.CopyFrom(e);

            if (e is SickAndBirthAnswerDetail answerDetail)
            {
                Type = answerDetail.Type;
                StartDate.Value = answerDetail.StartDate.Value;
                StartDate.IsValid = answerDetail.StartDate.IsValid;
                StartDate.ErrorMessage = answerDetail.StartDate.ErrorMessage;
                EndDate.Value = answerDetail.EndDate.Value;
                EndDate.IsValid = answerDetail.EndDate.IsValid;
                EndDate.ErrorMessage = answerDetail.EndDate.ErrorMessage;
                IsStartDateDefined = answerDetail.IsStartDateDefined;
                IsEndDateDefined = answerDetail.IsEndDateDefined;
                // Listeners of IsModified are notified after all copied values are in place.
                OnPropertyChanged(nameof(IsModified));
            }
        }

        public override object Clone() => new SickAndBirthAnswerDetail(this);

        protected override bool InternalEquals(object obj)
        {
            return obj is SickAndBirthAnswerDetail detail &&
                     detail.EndDate.Equals(EndDate) &&
                     detail.StartDate.Equals(StartDate) &&
                     detail.IsStartDateDefined.Equals(IsStartDateDefined) &&
                     detail.IsEndDateDefined.Equals(IsEndDateDefined);
        }

        public override int GetHashCode() => ObjectHashCodeExtensions.GetGoodHashCode(this,
            EndDate, StartDate, IsStartDateDefined, IsEndDateDefined);

        public override void Validate()
        {
            StartDate.Validate();
            EndDate.Validate();
            // Both fields are always validated, so each one shows its own error even when the
            // other has already failed.
            IsValid = StartDate.IsValid && EndDate.IsValid;
        }

        private void ValidateStartDate(IValidableField<System.DateTime> f)
        {
            AssertIsPeriodDateSet();
            // Errors from an earlier run are cleared first, so the outcome reflects only the
            // current Type and dates.
            StartDate.ClearErrors();
            if (Type == SickAndBirthAnswerDetailType.MaternityLeave)
            {
                ValidateStartDateWithoutEndDate(f);
            }
            else
            {
                ValidateStartWithEndDate(f);
            }
        }

        private void ValidateStartDateWithoutEndDate(IValidableField<System.DateTime> f)
        {
            // The range check runs only if the mandatory check passed, and it uses the whole
            // declaration period with no end date involved.
            f.ValidateMandatoryDate(IsStartDateDefined, AppResources.EnrichedActualizationSickAndBirthLeaveStartDateMandatoryMessage);
            if (f.IsValid)
            {
                f.ValidateDate(DeclarationPeriodStartDate, DeclarationPeriodEndDate, AppResources.EnrichedActualizationMaternityDateMinMaxMessage);
            }
        }

        private void ValidateStartWithEndDate(IValidableField<System.DateTime> f)
        {
            f.ValidateMandatoryDate(IsStartDateDefined, AppResources.EnrichedActualizationSickAndBirthLeaveStartDateMandatoryMessage);
            if (f.IsValid)
            {
                var message = string.Format(AppResources.EnrichedActualizationSickAndBirthLeaveStartDateMinMaxMessage, DeclarationPeriodStartDate, DeclarationPeriodEndDate);
                if (IsEndDateDefined)
                {
                    // The upper bound is the earlier of the end date and the period end. With a
                    // period ending on the 31st, an end date on the 20th caps the start at the
                    // 20th, while an end date after the 31st leaves the cap at the 31st.
                    var endDateMax = EndDate.Value < DeclarationPeriodEndDate ? EndDate.Value : DeclarationPeriodEndDate;
                    f.ValidateDate(DeclarationPeriodStartDate, endDateMax, message);
                }
                else
                {
                    // Without a defined end date, the start only has to fall inside the period.
                    f.ValidateDate(DeclarationPeriodStartDate, DeclarationPeriodEndDate, message);
                }
            }
        }

        /// <summary>
        /// Maternity leave clears the end field and returns before any check, since it needs no
        /// end date.
        /// </summary>
        private void ValidateEndDate(IValidableField<System.DateTime> f)
        {
            if (Type == SickAndBirthAnswerDetailType.MaternityLeave)
            {
                EndDate.ClearErrors();
                EndDate.IsValid = true;
                return;
            }
            AssertIsPeriodDateSet();
            f.ValidateMandatoryDate(IsEndDateDefined, AppResources.EnrichedActualizationSickAndBirthLeaveEndDateMandatoryMessage);
            if (f.IsValid)
            {
                // The message is formatted with the period start, even when the bound applied
                // below is the defined start date.
                var message = string.Format(AppResources.EnrichedActualizationSickAndBirthLeaveEndDateMinMaxMessage, DeclarationPeriodStartDate);
                if (IsStartDateDefined)
                {
                    // A defined start date becomes the lower bound, so an end before the start
                    // fails. No upper bound is applied to the end date.
                    f.ValidateMinDate(StartDate.Value, message);
                }
                else
                {
                    f.ValidateMinDate(DeclarationPeriodStartDate, message);
                }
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
