/*
 * Contract for a persisted rating trigger: an integer state keyed by Key, pull and reset
 * operations, and change notifications.
 */
using System;

namespace SeldeTo.Rating.Triggers
{
    public interface ITrigger
    {
        event Action OnCurrentStateChanged;

        event Action OnReset;

        string Key { get; }

        int CurrentState { get; set; }

        bool CanDisplayRating();

        void OnTriggerPulled();

        void Reset();
    }
}
