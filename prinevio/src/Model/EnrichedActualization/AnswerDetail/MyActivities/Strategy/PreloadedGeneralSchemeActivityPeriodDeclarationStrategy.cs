namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.Strategy
{
    /// <summary>
    /// The preloaded general scheme activity period declaration strategy.
    /// </summary>
    public class PreloadedGeneralSchemeActivityPeriodDeclarationStrategy : GeneralSchemeActivityPeriodDeclarationStrategy
    {
        /// <summary>
        /// Validates the type of the activity.
        /// </summary>
        /// <param name="answerDetail">Answer detail.</param>
        public override void ValidateActivityType(ActivityPeriod.IActivityPeriodAnswerDetail answerDetail)
        {
            // This is the same as the preloaded entertainment variant: errors on the preset
            // activity type are cleared and no check is run.
            answerDetail.ActivityType.ClearErrors();
        }
    }
}
