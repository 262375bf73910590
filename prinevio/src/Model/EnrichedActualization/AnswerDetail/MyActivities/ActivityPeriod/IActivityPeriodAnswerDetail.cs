/*
 * Form model for one declared activity period. It has a fixed identity and fixed declaration
 * period bounds, a settable AddTime and AllowedActivityTypes, and one IValidableField per input,
 * with the numeric inputs held as strings. The four regex pattern properties and HasAnyEmptyField
 * share their names with IActivityPeriodDeclarationStrategy members. GetWorkTimeHours, GetFeeCount
 * and TryGetSalary turn the string fields into numbers.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod
{
    public interface IActivityPeriodAnswerDetail : IFormModel
    {
        Guid Id { get; }

        DateTime DeclarationPeriodStartDate { get; }

        DateTime DeclarationPeriodEndDate { get; }

        DateTime AddTime { get; set; }

        AllowedActivityTypes AllowedActivityTypes { get; set; }

        IValidableField<MyActivitiesType> ActivityType { get; }

        IValidableField<string> Employer { get; }

        IValidableField<DateTime> StartDate { get; }

        /// <summary>
        /// DateTime cannot be null, so StartDate alone cannot show an unset date;
        /// IsStartDateDefined records that, and IsEndDateDefined does the same for EndDate.
        /// </summary>
        bool IsStartDateDefined { get; set; }

        IValidableField<DateTime> EndDate { get; }

        bool IsEndDateDefined { get; set; }

        IValidableField<string> WorkTimeHours { get; }

        IValidableField<string> FeeCount { get; }

        IValidableField<string> Salary { get; }

        string WorkTimeHoursRegexPattern { get; }

        string FeeCountRegexPattern { get; }

        string SalaryRegexPattern { get; }

        string EmployerNameRegexPattern { get; }

        int GetWorkTimeHours();

        int GetFeeCount();

        /// <summary>
        /// The two TryGetSalary overloads differ only in their out type, so the type of the
        /// caller's variable (int or decimal) selects which one runs.
        /// </summary>
        bool TryGetSalary(out int result);

        bool TryGetSalary(out decimal result);

        void ClearAllErrorMessages();

        bool HasAnyEmptyField();

        bool Equals(object obj);
    }
}
