/*
 * Checks one activity period answer against the declaration period and records failures in each
 * field's error list. It serves as the shared base of the activity period declaration strategies.
 * Subclasses supply the salary and employer patterns, the default values, and the hour, fee and
 * salary checks. They may also make the dates optional or react when an activity type is not
 * allowed. The declaration period bounds must be set before either date check runs, and each date
 * check reads the other date, so changing one date can change the other's result.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.Extensions;
using NormeZo.Commons.Exceptions;
using AppResources = prinevio.Sources.Res.AppResources;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.Strategy
{
    public abstract class ActivityPeriodDeclarationStrategyBase : IActivityPeriodDeclarationStrategy
    {
        public abstract string SalaryRegexPattern { get; }
        public abstract string EmployerNameRegexPattern { get; }

        /// <summary>
        /// Accepts zero to three digits, including the empty string: "151" and "" match, while
        /// "1000" and "1.5" do not.
        /// </summary>
        public string WorkTimeHoursRegexPattern => @"^[0-9]{0,3}$";
        /// <summary>
        /// Accepts zero to two digits, including the empty string, so at most 99.
        /// </summary>
        public string FeeCountRegexPattern => @"^[0-9]{0,2}$";

        public abstract void LoadDefaultValues(IActivityPeriodAnswerDetail answerDetail);
        /// <summary>
        /// Returns true only when every checked field holds a value: a non-blank employer, start
        /// and end dates that are defined and not default(DateTime), and non-blank work hours and
        /// salary. The fee count is not checked.
        /// </summary>
        public virtual bool HasAnyEmptyField(IActivityPeriodAnswerDetail answerDetail)
        {
            return !string.IsNullOrWhiteSpace(answerDetail.Employer.Value) &&
                answerDetail.IsStartDateDefined &&
                answerDetail.StartDate.Value != default(DateTime) &&
                answerDetail.IsEndDateDefined &&
                answerDetail.EndDate.Value != default(DateTime) &&
                !string.IsNullOrWhiteSpace(answerDetail.WorkTimeHours.Value) &&
                !string.IsNullOrWhiteSpace(answerDetail.Salary.Value);
        }

        public virtual void ValidateActivityType(IActivityPeriodAnswerDetail answerDetail)
        {
            // Errors are cleared first, so at most one of the branches below leaves a message;
            // UNKNOW means no type was chosen.
            answerDetail.ActivityType.ClearErrors();
            if (answerDetail.ActivityType.Value == MyActivitiesType.UNKNOW)
            {
                answerDetail.ActivityType.AddError(AppResources.EnrichedActualizationMyActivitiesTypeMandatoryMessage);
            }
            else if (answerDetail.ActivityType.Value == MyActivitiesType.EMPLOYED && !answerDetail.AllowedActivityTypes.HasFlag(Pages.EnrichedActualization.MyActivities.AllowedActivityTypes.Employed))
            {
                // AllowedActivityTypes is tested as a flag set: an employed answer fails when the
                // Employed flag is absent, and the hook then lets a subclass react.
                answerDetail.ActivityType.AddError(AppResources.EnrichedActualizationMyActivitiesPeriodActivityTypeEmployedMaxError);
                OnActivityMaxCountReachedForType(answerDetail);
            }
            else if (answerDetail.ActivityType.Value == MyActivitiesType.SELFEMPLOYED && !answerDetail.AllowedActivityTypes.HasFlag(Pages.EnrichedActualization.MyActivities.AllowedActivityTypes.SelfEmployed))
            {
                answerDetail.ActivityType.AddError(AppResources.EnrichedActualizationMyActivitiesPeriodActivityTypeSelfEmployedMaxError);
                OnActivityMaxCountReachedForType(answerDetail);
            }
        }

        public void ValidateEmployer(IActivityPeriodAnswerDetail answerDetail)
        {
            // The format check runs only if the mandatory check left the field valid, passing
            // bounds 1 and 50 to ValidateText, so an empty employer gets only the mandatory
            // message.
            answerDetail.Employer.ValidateMandatory(AppResources.EnrichedActualizationMyActivitiesEmployerMandatoryMessage);
            if (answerDetail.Employer.IsValid)
            {
                answerDetail.Employer.ValidateText(1, 50, AppResources.EnrichedActualizationMyActivitiesEmployerBadFormatMessage);
            }
        }

        public void ValidateStartDate(IActivityPeriodAnswerDetail answerDetail)
        {
            // Throws DataNotSetException when the declaration period is unset, before any error on
            // the field is cleared.
            AssertIsPeriodDateSet(answerDetail);
            answerDetail.StartDate.ClearErrors();
            if (answerDetail.IsStartDateDefined)
            {
                // The message always names the declaration period bounds, even when the tighter
                // end-date bound below is the one applied.
                var errorMessage = string.Format(AppResources.EnrichedActualizationMyActivitiesStartDateMinMaxMessage, answerDetail.DeclarationPeriodStartDate, answerDetail.DeclarationPeriodEndDate);
                if (answerDetail.IsEndDateDefined)
                {
                    // The upper bound is the earlier of the entered end date and the period end.
                    // With a period of 1–31 March and an end date of 20 March, the start must fall
                    // within 1–20 March; with an end date of 5 April, the window stays 1–31 March.
                    var maxDate = new DateTime(Math.Min(answerDetail.EndDate.Value.Ticks, answerDetail.DeclarationPeriodEndDate.Ticks));
                    answerDetail.StartDate.ValidateDate(answerDetail.DeclarationPeriodStartDate, maxDate, errorMessage);
                }
                else
                {
                    answerDetail.StartDate.ValidateDate(answerDetail.DeclarationPeriodStartDate, answerDetail.DeclarationPeriodEndDate, errorMessage);
                }
            }
            else if (IsStartDateMandatory(answerDetail))
            {
                // Reached only when no start date is defined; IsStartDateMandatory returns true
                // unless a subclass overrides it.
                answerDetail.StartDate.AddError(AppResources.EnrichedActualizationMyActivitiesStartDateMandatoryMessage);
            }
        }

        public void ValidateEndDate(IActivityPeriodAnswerDetail answerDetail)
        {
            AssertIsPeriodDateSet(answerDetail);
            answerDetail.EndDate.ClearErrors();
            if (answerDetail.IsEndDateDefined)
            {
                var errorMessage = string.Format(AppResources.EnrichedActualizationMyActivitiesEndDateMinMaxMessage, answerDetail.DeclarationPeriodStartDate, answerDetail.DeclarationPeriodEndDate);
                if (answerDetail.IsStartDateDefined)
                {
                    // The lower bound is the later of the entered start date and the period start:
                    // with a period of 1–31 March and a start of 10 March, the end date must fall
                    // within 10–31 March.
                    var minDate = new DateTime(Math.Max(answerDetail.StartDate.Value.Ticks, answerDetail.DeclarationPeriodStartDate.Ticks));
                    answerDetail.EndDate.ValidateDate(minDate, answerDetail.DeclarationPeriodEndDate, errorMessage);
                }
                else
                {
                    answerDetail.EndDate.ValidateDate(answerDetail.DeclarationPeriodStartDate, answerDetail.DeclarationPeriodEndDate, errorMessage);
                }
            }
            else if (IsEndDateMandatory(answerDetail))
            {
                answerDetail.EndDate.AddError(AppResources.EnrichedActualizationMyActivitiesEndDateMandatoryMessage);
            }
        }

        /// <summary>
        /// Rules for hours, fee count and salary are left to each strategy.
        /// </summary>
        public abstract void ValidateWorkTimeHours(IActivityPeriodAnswerDetail answerDetail);

        public abstract void ValidateFeeCount(IActivityPeriodAnswerDetail answerDetail);

        public abstract void ValidateSalary(IActivityPeriodAnswerDetail answerDetail);

        /// <summary>
        /// Hook run right after a not-allowed type error is added; it does nothing in the base.
        /// </summary>
        protected virtual void OnActivityMaxCountReachedForType(IActivityPeriodAnswerDetail answerDetail)
        {
        }

        #region IsMandatory

        /// <summary>
        /// Returning false in an override lets a missing start date pass without error; a defined
        /// start date is still range-checked.
        /// </summary>
        protected virtual bool IsStartDateMandatory(IActivityPeriodAnswerDetail answerDetail)
        {
            return true;
        }

        protected virtual bool IsEndDateMandatory(IActivityPeriodAnswerDetail answerDetail)
        {
            return true;
        }

        #endregion


        /// <summary>
        /// DateTime.MinValue marks an unset bound; the start is checked first, so when both are
        /// unset the start message is the one thrown.
        /// </summary>
        private void AssertIsPeriodDateSet(IActivityPeriodAnswerDetail answerDetail)
        {
            if (answerDetail.DeclarationPeriodStartDate == DateTime.MinValue)
            {
                throw new DataNotSetException($"No declaration period start date set");
            }
            if (answerDetail.DeclarationPeriodEndDate == DateTime.MinValue)
            {
                throw new DataNotSetException($"No declaration period end date set");
            }
        }
    }
}
