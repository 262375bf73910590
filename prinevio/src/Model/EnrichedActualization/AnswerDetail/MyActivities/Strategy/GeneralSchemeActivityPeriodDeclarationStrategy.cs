using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.Strategy
{
    /// <summary>
    /// General scheme activity period declaration strategy.
    /// </summary>
    public class GeneralSchemeActivityPeriodDeclarationStrategy : ActivityPeriodDeclarationStrategyBase
    {
        /// <summary>
        /// Gets the salary regex pattern.
        /// </summary>
        /// <value>The salary regex pattern.</value>
        public override string SalaryRegexPattern
        {
            get
            {
                // Only whole numbers of up to five digits are allowed, with no decimal part. An
                // empty string also matches.
                return @"^[0-9]{0,5}$";
            }
        }

        /// <summary>
        /// Gets the employer name regex pattern.
        /// </summary>
        /// <value>The employer name regex pattern.</value>
        public override string EmployerNameRegexPattern
        {
            get
            {
                // A wider character set than the entertainment worker pattern, including
                // punctuation, the euro sign and the typographic apostrophe. \w also covers
                // Unicode letters. The empty string matches.
                return @"^[0-9\w\s+\-_().\:\/',€;!\?’@&]*$";
            }
        }

        /// <summary>
        /// Loads the default values.
        /// </summary>
        /// <param name="answerDetail">Answer detail.</param>
        public override void LoadDefaultValues(IActivityPeriodAnswerDetail answerDetail)
        {
            // Unlike the entertainment worker scheme, the activity type starts as unknown, so the
            // user must pick one.
            answerDetail.ActivityType.Value = MyActivitiesType.UNKNOW;
            answerDetail.Employer.Value = string.Empty;
            answerDetail.StartDate.Value = answerDetail.DeclarationPeriodStartDate;
            answerDetail.IsStartDateDefined = false;
            answerDetail.EndDate.Value = answerDetail.DeclarationPeriodStartDate;
            answerDetail.IsEndDateDefined = false;
            answerDetail.WorkTimeHours.Value = string.Empty;
            answerDetail.FeeCount.Value = string.Empty;
            answerDetail.Salary.Value = string.Empty;
        }

        /// <summary>
        /// Validates the work time hours.
        /// </summary>
        /// <param name="answerDetail">Answer detail.</param>
        public override void ValidateWorkTimeHours(IActivityPeriodAnswerDetail answerDetail)
        {
            // Hours are always range-checked from 1 to 999, whatever the activity type.
            answerDetail.WorkTimeHours.ValidateNumeric(1, 999, AppResources.EnrichedActualizationMyActivitiesWorkTimeHoursInvalidMessage);
            int result;
            // A valid value is normalised, for example "0042" becomes "42".
            if (answerDetail.WorkTimeHours.IsValid && int.TryParse(answerDetail.WorkTimeHours.Value, out result))
            {
                answerDetail.WorkTimeHours.Value = result.ToString();
            }
        }

        /// <summary>
        /// Validates the fee count.
        /// </summary>
        /// <param name="answerDetail">Answer detail.</param>
        public override void ValidateFeeCount(IActivityPeriodAnswerDetail answerDetail)
        {
            answerDetail.FeeCount.ClearErrors();
            // This scheme never records a fee count, so the value is always emptied and never
            // marked in error.
            answerDetail.FeeCount.Value = string.Empty;
        }

        /// <summary>
        /// Validates the salary.
        /// </summary>
        /// <param name="answerDetail">Answer detail.</param>
        public override void ValidateSalary(IActivityPeriodAnswerDetail answerDetail)
        {
            int result;
            // No range check is done here. The salary is only normalised when it parses as an int,
            // and any other value is left as entered.
            if (int.TryParse(answerDetail.Salary.Value, out result))
            {
                answerDetail.Salary.Value = result.ToString();
            }
        }

        /// <summary>
        /// Raises the activity max count reached for type event.
        /// </summary>
        /// <param name="answerDetail">Answer detail.</param>
        protected override void OnActivityMaxCountReachedForType(IActivityPeriodAnswerDetail answerDetail)
        {
            // When the maximum number of activities of the chosen type is reached, the selection
            // is reset to unknown, forcing another choice.
            answerDetail.ActivityType.Value = MyActivitiesType.UNKNOW;
        }

        /// <summary>
        /// Determines whether this instance is start date mandatory the specified answerDetail.
        /// </summary>
        /// <returns><c>true</c> if this instance is start date mandatory the specified answerDetail; otherwise, <c>false</c>.</returns>
        /// <param name="answerDetail">Answer detail.</param>
        protected override bool IsStartDateMandatory(IActivityPeriodAnswerDetail answerDetail)
        {
            // The start date is mandatory for employed work. For self-employed work it becomes
            // mandatory only once an end date has been set, so the dates are either both given or
            // both left out.
            return answerDetail.ActivityType.IsValid
                && (answerDetail.ActivityType.Value == MyActivitiesType.EMPLOYED
                         || answerDetail.ActivityType.Value == MyActivitiesType.SELFEMPLOYED && answerDetail.IsEndDateDefined);
        }

        /// <summary>
        /// Determines whether this instance is end date mandatory the specified answerDetail.
        /// </summary>
        /// <returns><c>true</c> if this instance is end date mandatory the specified answerDetail; otherwise, <c>false</c>.</returns>
        /// <param name="answerDetail">Answer detail.</param>
        protected override bool IsEndDateMandatory(IActivityPeriodAnswerDetail answerDetail)
        {
            // This is the symmetric rule: for self-employed work the end date is required only
            // when a start date is defined.
            return answerDetail.ActivityType.IsValid
                && (answerDetail.ActivityType.Value == MyActivitiesType.EMPLOYED
                         || answerDetail.ActivityType.Value == MyActivitiesType.SELFEMPLOYED && answerDetail.IsStartDateDefined);
        }
    }
}
