/*
 * Contract for registering rating triggers, reporting their pulls and resetting them, with OnPull
 * choosing whether a pull may show the rating.
 */
using SeldeTo.Rating.Triggers;

namespace SeldeTo.Rating.Services
{
    /// <summary>
    /// The zero member is DONT_DISPLAY_RATING, so default(OnPull) means no display.
    /// </summary>
    public enum OnPull
    {
        DISPLAY_RATING = 1,
        DONT_DISPLAY_RATING = 0,
    }

    public interface IRatingService
    {
        void RegisterTrigger(ITrigger trigger);

        void UnregisterTrigger(ITrigger trigger);

        void ResetTrigger(ITrigger trigger);

        void NotifyTriggerPulled(ITrigger trigger, OnPull displayBehavior = OnPull.DISPLAY_RATING);

        void ResetAllTriggers();
    }
}
