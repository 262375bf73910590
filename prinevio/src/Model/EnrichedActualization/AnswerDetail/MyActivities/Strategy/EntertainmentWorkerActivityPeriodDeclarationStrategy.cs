using System.Collections.Generic;

using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.Extensions;
using prinevio.Sources.Res;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.Strategy
{
    /// <summary>
    /// The entertainment worker activity period declaration strategy.
    /// </summary>
    public class EntertainmentWorkerActivityPeriodDeclarationStrategy : ActivityPeriodDeclarationStrategyBase
    {
        /// <summary>
        /// Gets the salary regex pattern.
        /// </summary>
        /// <value>The salary regex pattern.</value>
        public override string SalaryRegexPattern
        {
            get
            {
                // Accepts up to five integer digits and an optional dot or comma followed by up to
                // two decimals, so "12345,67" matches. An empty string also matches, because every
                // part is optional.
                return "^[0-9]{0,5}([.,][0-9]{0,2})?$";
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
                // Latin letters with common accented forms, digits, underscore, space, apostrophe
                // and hyphen. The * quantifier lets the empty string match, so emptiness has to be
                // checked elsewhere.
                return @"^[a-zA-Z0-9_éèêëàôùûïîçöüâäÂÊÎÔÛÄËÏÖÜÀÇÉÈÙ '\-]*$";
            }
        }

        /// <summary>
        /// Determines whether this instance has any empty field the specified answerDetail.
        /// </summary>
        /// <returns><c>true</c> if this instance has any empty field the specified answerDetail; otherwise, <c>false</c>.</returns>
        /// <param name="answerDetail">Answer detail.</param>
        public override bool HasAnyEmptyField(IActivityPeriodAnswerDetail answerDetail)
        {
            // For an employed activity, hours or fees can stand in for each other: with blank hours,
            // a filled fee count takes their place and every other field is still required.
            var feeCountStandsInForHours = answerDetail.ActivityType.Value == MyActivitiesType.EMPLOYED &&
                                            string.IsNullOrWhiteSpace(answerDetail.WorkTimeHours.Value);
            if (feeCountStandsInForHours)
            {
                return !string.IsNullOrWhiteSpace(answerDetail.FeeCount.Value) &&
                    !string.IsNullOrWhiteSpace(answerDetail.Employer.Value) &&
                    answerDetail.IsStartDateDefined &&
                    answerDetail.StartDate.Value != default &&
                    answerDetail.IsEndDateDefined &&
                    answerDetail.EndDate.Value != default &&
                    !string.IsNullOrWhiteSpace(answerDetail.Salary.Value);
            }
            return base.HasAnyEmptyField(answerDetail);
        }

        /// <summary>
        /// Loads the default values.
        /// </summary>
        /// <param name="answerDetail">Answer detail.</param>
        public override void LoadDefaultValues(IActivityPeriodAnswerDetail answerDetail)
        {
            // Entertainment workers start as employed, unlike the general scheme, which starts as
            // unknown.
            answerDetail.ActivityType.Value = MyActivitiesType.EMPLOYED;
            answerDetail.Employer.Value = string.Empty;
            // Both dates start on the first day of the declaration period. The Is...Defined flags
            // mark them as not yet chosen by the user.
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
            // Errors are cleared first so that a branch that skips validation leaves the field
            // without errors.
            answerDetail.WorkTimeHours.ClearErrors();
            if (answerDetail.ActivityType.Value == MyActivitiesType.SELFEMPLOYED)
            {
                answerDetail.WorkTimeHours.ValidateNumeric(1, 999, AppResources.EnrichedActualizationMyActivitiesWorkTimeHoursInvalidMessage);
            }
            else if (answerDetail.ActivityType.Value == MyActivitiesType.EMPLOYED)
            {
                // For employed work, hours are checked only when they are filled in or when the
                // fee count is empty. So at least one of hours or fee count must hold a value from
                // 1 to 999.
                if (!string.IsNullOrEmpty(answerDetail.WorkTimeHours.Value) ||
                    string.IsNullOrEmpty(answerDetail.FeeCount.Value))
                {
                    answerDetail.WorkTimeHours.ValidateNumeric(1, 999, AppResources.EnrichedActualizationMyActivitiesWorkTimeHoursOrFeeCountMandatoryMessage);
                }
            }
            // Once the value is valid, it is rewritten in canonical integer form, for example
            // "007" becomes "7".
            int result;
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
            // Self-employed work carries no fee count, so any value entered is discarded.
            if (answerDetail.ActivityType.IsValid && answerDetail.ActivityType.Value == MyActivitiesType.SELFEMPLOYED)
            {
                answerDetail.FeeCount.Value = string.Empty;
            }
            else if (answerDetail.ActivityType.Value == MyActivitiesType.EMPLOYED)
            {
                // This mirrors the hours rule: fees are required only when hours are empty, and
                // are range-checked whenever they are present, from 1 to 99.
                if (!string.IsNullOrEmpty(answerDetail.FeeCount.Value) ||
                    string.IsNullOrEmpty(answerDetail.WorkTimeHours.Value))
                {
                    answerDetail.FeeCount.ValidateNumeric(1, 99, AppResources.EnrichedActualizationMyActivitiesWorkTimeHoursOrFeeCountMandatoryMessage);
                }
            }
            int result;
            if (answerDetail.FeeCount.IsValid && int.TryParse(answerDetail.FeeCount.Value, out result))
            {
                answerDetail.FeeCount.Value = result.ToString();
            }
        }

        /// <summary>
        /// Validates the salary.
        /// </summary>
        /// <param name="answerDetail">Answer detail.</param>
        public override void ValidateSalary(IActivityPeriodAnswerDetail answerDetail)
        {
            var originalToCheck = answerDetail.Salary.Value;
            // If the last character is not a digit, such as a trailing "," or ".", it is dropped
            // before validation. For example, "150," becomes "150". Only one character is removed.
            if (!string.IsNullOrEmpty(originalToCheck) && !char.IsNumber(originalToCheck[originalToCheck.Length - 1]))
            {
                answerDetail.Salary.Value = originalToCheck.Remove(originalToCheck.Length - 1);
            }

            // A salary must lie between 0.01 and 99999.99.
            answerDetail.Salary.ValidateNumeric(0.01m, 99999.99m, AppResources.EnrichedActualizationMyActivitiesSalaryMandatoryMessage);

            decimal value;
            // Parsing uses the current culture, so whether a "," or a "." is read as the decimal
            // separator depends on the device locale.
            if (answerDetail.Salary.IsValid && decimal.TryParse(answerDetail.Salary.Value, out value))
            {
                answerDetail.Salary.Value = value.ToString();
            }
        }
    }
}
