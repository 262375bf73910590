/*
 * Form model for an activity that arrives preloaded. It keeps both OriginalActivity and Activity,
 * plus contest and completeness flags, and all of these are settable.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.ActivityPeriod;
using prinevio.Sources.Model.Form;
using prinevio.Sources.Model.Form.Fields;

namespace prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyActivities.PreloadedActivities
{
    public interface IPreloadedActivity : IFormModel
    {
        string Id { get; set; }

        bool IsContested { get; set; }

        bool IsComplete { get; set; }

        /// <summary>
        /// Nullable, so null is a third value beside true and false.
        /// </summary>
        bool? IsDeclarationPriorToHiring { get; set; }

        DateTime StartingDateContract { get; set; }

        IActivityPeriodAnswerDetail OriginalActivity { get; set; }

        IActivityPeriodAnswerDetail Activity { get; set; }
    }
}
