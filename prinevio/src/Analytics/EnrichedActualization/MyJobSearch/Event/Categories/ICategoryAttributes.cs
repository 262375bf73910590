/*
 * Declares per-category analytics state: counts, a nullable modified flag, a screen status and an
 * elapsed time. It is seeded by Init, then refreshed by Update and by screen enter and exit
 * notifications.
 */
using System;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Event.Categories
{
    public interface ICategoryAttributes
    {
        int QuestionCount { get; }
        int UserQuestionCount { get; }
        int BackAndForthCount { get; }

        /// <summary>
        /// Nullable, so null is a third state beside true and false.
        /// </summary>
        bool? HasModified { get; }

        CategoryScreenStatus ScreenStatus { get; }

        void Init(IJobSearchAnswerDetail initialData);

        void Update(IJobSearchAnswerDetail data);

        void NotifyScreenEnter();

        void NotifyScreenExit();

        TimeSpan GetElapsedTime();
    }

    public enum CategoryScreenStatus
    {
        Entered,
        Exited
    }
}
