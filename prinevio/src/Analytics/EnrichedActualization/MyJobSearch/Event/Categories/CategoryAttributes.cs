/*
 * Tracks usage of one category. It adds up the time spent on the category screen across visits and
 * counts completed enter/exit cycles. It also records the answered-question count and whether the
 * answers differ from the initial snapshot passed to Init.
 */
using System;
using NodaTime;
using prinevio.Sources.Model.EnrichedActualization.AnswerDetail.MyJobSearch;
using NormeZo.Time.NodaTime;

namespace prinevio.Sources.Analytics.EnrichedActualization.MyJobSearch.Event.Categories
{
    public class CategoryAttributes : ICategoryAttributes
    {
        private readonly IClock _clock;
        
        private IJobSearchAnswerDetail _initialData;

        /// <summary>
        /// Starts as Exited, so an exit notification before any enter is ignored.
        /// </summary>
        public CategoryScreenStatus ScreenStatus { get; private set; } = CategoryScreenStatus.Exited;

        private Instant? _lastEnteringInstant;

        private Duration _totalElapsedTime = Duration.Zero;

        public CategoryAttributes(IClock clock) => _clock = clock;

        public int QuestionCount { get; private set; }
        
        public int UserQuestionCount { get; private set; }

        public int BackAndForthCount { get; private set; }
        
        public bool? HasModified { get; private set; }

        public void Init(IJobSearchAnswerDetail initialData)
        {
            _initialData = initialData;
        }

        public void Update(IJobSearchAnswerDetail data)
        {
            if (_initialData != null)
            {
                // The comparison relies on the answer detail's Equals; without a prior Init the
                // result stays null, meaning unknown.
                HasModified = !_initialData.Equals(data);
            }
            else
            {
                HasModified = null;
            }
            QuestionCount = data?.GetCountCompleted() ?? 0;
            UserQuestionCount = QuestionCount;
        }
        
        public void NotifyScreenEnter()
        {
            ScreenStatus = CategoryScreenStatus.Entered;
            // Calling enter twice before exiting replaces the start instant, so only the latest
            // segment is timed.
            _lastEnteringInstant = _clock.GetCurrentInstant();
        }
        
        public void NotifyScreenExit()
        {
            // Only an Entered screen counts, so repeated exits do nothing. Example: enter at 10 s,
            // exit at 25 s, re-enter at 40 s and exit at 45 s give 20 s in total and a count of 2.
            if (ScreenStatus == CategoryScreenStatus.Entered)
            {
                BackAndForthCount += 1;
                
                if (_lastEnteringInstant.HasValue)
                {
                    var elapsedTime = _clock.GetCurrentInstant() - _lastEnteringInstant.Value;
                    _totalElapsedTime += elapsedTime;
                    _lastEnteringInstant = null;
                }
                
                ScreenStatus = CategoryScreenStatus.Exited;
            }
        }
            
        public TimeSpan GetElapsedTime() => _totalElapsedTime.ToTimeSpan();
    }
}
