/*
 * Supplies the regex patterns, the empty-field check, default loading and per-field validation for
 * an activity period answer detail passed in, mirroring the pattern properties and
 * HasAnyEmptyField on IActivityPeriodAnswerDetail.
 */
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.Strategy
{
    public interface IActivityPeriodDeclarationStrategy
    {
        string WorkTimeHoursRegexPattern { get; }

        string FeeCountRegexPattern { get; }

        string SalaryRegexPattern { get; }

        string EmployerNameRegexPattern { get; }

        bool HasAnyEmptyField(IActivityPeriodAnswerDetail answerDetail);

        void LoadDefaultValues(IActivityPeriodAnswerDetail answerDetail);

        /// <summary>
        /// Each Validate method returns void and takes only the answer detail; there is one per
        /// validable field of IActivityPeriodAnswerDetail.
        /// </summary>
        void ValidateActivityType(IActivityPeriodAnswerDetail answerDetail);

        void ValidateEmployer(IActivityPeriodAnswerDetail answerDetail);

        void ValidateStartDate(IActivityPeriodAnswerDetail answerDetail);

        void ValidateEndDate(IActivityPeriodAnswerDetail answerDetail);

        void ValidateWorkTimeHours(IActivityPeriodAnswerDetail answerDetail);

        void ValidateFeeCount(IActivityPeriodAnswerDetail answerDetail);

        void ValidateSalary(IActivityPeriodAnswerDetail answerDetail);
    }
}
