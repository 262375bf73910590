/*
 * Builds activity period models for a user, giving each one a declaration strategy chosen by
 * whether the user is an entertainment worker and whether the period is preloaded. When a parent
 * statement is passed, it works out which activity types the period may still take by counting the
 * other periods already in that statement, and throws DataNotSetException if no type remains. The
 * second Create overload rebuilds an existing period on a new strategy by copying it, so the copy
 * keeps the base period's Id and field values.
 */
using System.Linq;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.Strategy;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Model.EnrichedActualization.Data.User;
using prinevio.Sources.Model.EnrichedActualization.Statements.MyActivities;
using prinevio.Sources.Pages.EnrichedActualization.MyActivities;
using NormeZo.Commons.Exceptions;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod
{
    public class ActivityPeriodAnswerDetailFactory : IActivityPeriodAnswerDetailFactory
    {
        /// <summary>
        /// Without a parent statement the allowed types are not computed here, so no limit check
        /// runs.
        /// </summary>
        public IActivityPeriodAnswerDetail Create(IDacUser user,
            System.DateTime declarationPeriodStartDate,
            System.DateTime declarationPeriodEndDate,
            IMyActivitiesStatement parentStatement = null,
            bool isPreloaded = false)
        {
            ActivityPeriodAnswerDetail period = new ActivityPeriodAnswerDetail(CreateDeclarationStrategyForUser(user, isPreloaded),
                declarationPeriodStartDate,
                declarationPeriodEndDate);

            if (parentStatement != null)
            {
                period.AllowedActivityTypes = FindAllowedActivityTypes(user, period, parentStatement);
                AssertAtLeastOneActivityTypeIsAllowed(period.AllowedActivityTypes);
            }

            return period;
        }

        public IActivityPeriodAnswerDetail Create(IDacUser user,
            IActivityPeriodAnswerDetail basePeriod,
            IMyActivitiesStatement parentStatement = null,
            bool isPreloaded = false)
        {
            ActivityPeriodAnswerDetail period = new ActivityPeriodAnswerDetail(CreateDeclarationStrategyForUser(user, isPreloaded),
                basePeriod.DeclarationPeriodStartDate,
                basePeriod.DeclarationPeriodEndDate);

            // CopyFrom carries over the base period's Id, so the count below skips the base
            // period's own entry in the statement and an edited period does not count against its
            // own limits.
            period.CopyFrom(basePeriod);

            if (parentStatement != null)
            {
                period.AllowedActivityTypes = FindAllowedActivityTypes(user, period, parentStatement);
                AssertAtLeastOneActivityTypeIsAllowed(period.AllowedActivityTypes);
            }

            return period;
        }

        /// <summary>
        /// Four strategies, chosen by the kind of user and by whether the period is preloaded; the
        /// cast gives both branches of the conditional a common type.
        /// </summary>
        private IActivityPeriodDeclarationStrategy CreateDeclarationStrategyForUser(IDacUser user, bool isPreloaded)
        {
            if (user.IsEntertainmentWorker)
            {
                return isPreloaded
                    ? (IActivityPeriodDeclarationStrategy)new PreloadedEntertainmentWorkerActivityPeriodDeclarationStrategy()
                    : new EntertainmentWorkerActivityPeriodDeclarationStrategy();
            }
            else
            {
                return isPreloaded
                    ? (IActivityPeriodDeclarationStrategy)new PreloadedGeneralSchemeActivityPeriodDeclarationStrategy()
                    : new GeneralSchemeActivityPeriodDeclarationStrategy();
            }
        }

        /// <summary>
        /// Users who are not entertainment workers get both types. For entertainment workers,
        /// Employed stays allowed while fewer than 27 other employed periods exist, and
        /// SelfEmployed while fewer than 3 exist. Example: 27 employed and 1 self-employed give
        /// only SelfEmployed; 27 and 3 give None, and the assertion then throws.
        /// </summary>
        private AllowedActivityTypes FindAllowedActivityTypes(IDacUser user,
            IActivityPeriodAnswerDetail period,
            IMyActivitiesStatement parentStatement)
        {
            if (!user.IsEntertainmentWorker)
            {
                return AllowedActivityTypes.Employed | AllowedActivityTypes.SelfEmployed;
            }

            var allowedTypes = AllowedActivityTypes.None;

            int employedActivityTypesCount = CountOtherActivitiesOfSameActivityType(parentStatement, MyActivitiesType.EMPLOYED, period);
            if (employedActivityTypesCount < 27)
            {
                allowedTypes |= AllowedActivityTypes.Employed;
            }

            int selfEmployedActivityTypesCount = CountOtherActivitiesOfSameActivityType(parentStatement, MyActivitiesType.SELFEMPLOYED, period);
            if (selfEmployedActivityTypesCount < 3)
            {
                allowedTypes |= AllowedActivityTypes.SelfEmployed;
            }

            return allowedTypes;
        }

        /// <summary>
        /// Main answer details of the type are counted with the period itself excluded by Id; every
        /// secondary entry of the type is counted, with no Id filter.
        /// </summary>
        private int CountOtherActivitiesOfSameActivityType(IMyActivitiesStatement statement,
            MyActivitiesType type,
            IActivityPeriodAnswerDetail period)
        {
            return statement.AnswerDetail.Count(detail => period.Id != detail.Id && detail.ActivityType.Value == type)
                   + statement.SecondaryAnswerDetail.Count(preloaded => preloaded.Activity.ActivityType.Value == type);
        }

        private void AssertAtLeastOneActivityTypeIsAllowed(AllowedActivityTypes allowedTypes)
        {
            if (allowedTypes == AllowedActivityTypes.None)
            {
                throw new DataNotSetException("No allowed ActivityType set");
            }
        }
    }
}
