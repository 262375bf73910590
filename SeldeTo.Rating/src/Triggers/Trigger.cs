using System;
using SeldeTo.Rating.Services;

namespace SeldeTo.Rating.Triggers
{
    /// <summary>
    /// Counter of pulls compared with a threshold by the condition given to TriggerBuilder.
    /// </summary>
    public class Trigger : ITrigger
    {
        private readonly int _threshold;
        private readonly Func<int, int, bool> _canDisplayRatingCondition;
        private int _currentState;

        public event Action OnCurrentStateChanged;

        public event Action OnReset;

        public Trigger(string key, int threshold, Func<int, int, bool> canDisplayRatingCondition)
        {
            Key = key;
            _threshold = threshold;
            _canDisplayRatingCondition = canDisplayRatingCondition;
        }

        public string Key { get; }

        public int CurrentState
        {
            get { return _currentState; }
            set
            {
                _currentState = value;
                OnCurrentStateChanged?.Invoke();
            }
        }

        public bool CanDisplayRating()
        {
            return _canDisplayRatingCondition(CurrentState, _threshold);
        }

        /// <summary>
        /// Each pull counts one more.
        /// </summary>
        public void OnTriggerPulled()
        {
            CurrentState++;
        }

        public void Reset()
        {
            CurrentState = 0;
            OnReset?.Invoke();
        }

        /// <summary>
        /// Registers the trigger on the service and returns it, so it can end a builder chain.
        /// </summary>
        public Trigger RegisterOn(IRatingService ratingService)
        {
            ratingService.RegisterTrigger(this);
            return this;
        }
    }
}
