/*
 * Fluent builder that collects a key, a threshold and a display condition, then creates a Trigger
 * from them. Each setter returns the same builder and a later call overwrites an earlier one, so
 * the last condition chosen wins. Build refuses to run until all three are set.
 */
using System;

namespace SeldeTo.Rating.Triggers
{
    public class TriggerBuilder
    {
        private string _key;
        private int _threshold;
        private Func<int, int, bool> _canDisplayRatingCondition;

        /// <summary>
        /// These flags record whether a value was set, so a threshold of 0 still counts as defined.
        /// </summary>
        private bool _keyIsDefined;
        private bool _thresholdIsDefined;
        private bool _canDisplayRatingConditionIsDefined;

        public TriggerBuilder()
        {
        }

        public TriggerBuilder Key(string key)
        {
            _key = key;
            _keyIsDefined = true;
            return this;
        }

        public TriggerBuilder Threshold(int threshold)
        {
            _threshold = threshold;
            _thresholdIsDefined = true;
            return this;
        }

        public TriggerBuilder CanDisplayRatingWhenThresholdReached()
        {
            // With threshold 5, arguments (5, 5) give true and (4, 5) give false.
            _canDisplayRatingCondition = (current, threshold) => current >= threshold;
            _canDisplayRatingConditionIsDefined = true;
            return this;
        }

        public TriggerBuilder CanDisplayRatingUntilThresholdReached()
        {
            // With threshold 5, (4, 5) gives true and (5, 5) gives false.
            _canDisplayRatingCondition = (current, threshold) => current < threshold;
            _canDisplayRatingConditionIsDefined = true;
            return this;
        }

        public TriggerBuilder CanDisplayRatingIf(Func<int, int, bool> canDisplayRatingCondition)
        {
            _canDisplayRatingCondition = canDisplayRatingCondition;
            _canDisplayRatingConditionIsDefined = true;
            return this;
        }

        public Trigger Build()
        {
            // Checks run key, then threshold, then condition, so only the first missing part is
            // reported.
            if (!_keyIsDefined) throw new Exception("Key must be defined");
            if (!_thresholdIsDefined) throw new Exception("Threshold must be defined");
            if (!_canDisplayRatingConditionIsDefined) throw new Exception("CanDisplayRatingCondition must be defined");

            return new Trigger(_key, _threshold, _canDisplayRatingCondition);
        }
    }
}
