/*
 * Declares a single int-returning comparison between two activity period answer details, for
 * ordering them.
 */
namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod
{
    public interface IActivityPeriodAnswerDetailComparator
    {
        int Compare(IActivityPeriodAnswerDetail answerDetail1, IActivityPeriodAnswerDetail answerDetail2);
    }
}
