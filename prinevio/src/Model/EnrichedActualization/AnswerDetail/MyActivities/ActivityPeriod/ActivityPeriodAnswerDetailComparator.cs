/*
 * Orders activity periods: employed activities first, then periods with a set start date before
 * those without, then by start date, by end date when both are set, and lastly by AddTime, the
 * moment each period was added.
 */
using System;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod
{
    public class ActivityPeriodAnswerDetailComparator : IActivityPeriodAnswerDetailComparator
    {
        public int Compare(IActivityPeriodAnswerDetail answerDetail1, IActivityPeriodAnswerDetail answerDetail2)
        {
            if (answerDetail1.ActivityType.Value != answerDetail2.ActivityType.Value)
            {
                return answerDetail1.ActivityType.Value == Data.MyActivitiesType.EMPLOYED ? -1 : +1;
            }

            // A start date counts as set only when its flag is on and the value is not
            // default(DateTime), so a flagged but empty date sorts like an unset one.
            bool isStartDateWithoutEndDate1 = IsStartDateDefined(answerDetail1);
            bool isStartDateWithoutEndDate2 = IsStartDateDefined(answerDetail2);

            if (isStartDateWithoutEndDate1)
            {
                if (!isStartDateWithoutEndDate2)
                {
                    return -1;
                }
            }
            else
            {
                if (isStartDateWithoutEndDate2)
                {
                    return +1;
                }

                // Neither start date is set, so the order falls back to AddTime, earlier first.
                return answerDetail1.AddTime.CompareTo(answerDetail2.AddTime);
            }

            // Example: starts on the 1st and on the 10th give a negative result, so the earlier
            // start comes first.
            int startDateCompareResult = answerDetail1.StartDate.Value.CompareTo(answerDetail2.StartDate.Value);
            if (startDateCompareResult != 0)
            {
                return startDateCompareResult;
            }

            if (IsEndDateDefined(answerDetail1) && IsEndDateDefined(answerDetail2))
            {
                int endDateCompareResult = answerDetail1.EndDate.Value.CompareTo(answerDetail2.EndDate.Value);
                if (endDateCompareResult != 0)
                {
                    return endDateCompareResult;
                }
            }

            return answerDetail1.AddTime.CompareTo(answerDetail2.AddTime);
        }

        private bool IsStartDateDefined(IActivityPeriodAnswerDetail answerDetail)
        {
            return answerDetail.StartDate.Value != default(DateTime) && answerDetail.IsStartDateDefined;
        }

        private bool IsEndDateDefined(IActivityPeriodAnswerDetail answerDetail)
        {
            return answerDetail.EndDate.Value != default(DateTime) && answerDetail.IsEndDateDefined;
        }
    }
}
