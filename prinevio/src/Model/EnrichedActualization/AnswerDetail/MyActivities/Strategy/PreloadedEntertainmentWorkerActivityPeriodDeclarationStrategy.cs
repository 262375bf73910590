namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.Strategy
{
    /// <summary>
    /// The preloaded entertainment worker activity period declaration strategy.
    /// </summary>
    public class PreloadedEntertainmentWorkerActivityPeriodDeclarationStrategy : EntertainmentWorkerActivityPeriodDeclarationStrategy
    {
        /// <summary>
        /// Validates the type of the activity.
        /// </summary>
        /// <param name="answerDetail">Answer detail.</param>
        public override void ValidateActivityType(ActivityPeriod.IActivityPeriodAnswerDetail answerDetail)
        {
            // The activity type of a preloaded activity is fixed in advance, so it is never
            // flagged as invalid. Only old errors are cleared.
            answerDetail.ActivityType.ClearErrors();
        }
    }
}
