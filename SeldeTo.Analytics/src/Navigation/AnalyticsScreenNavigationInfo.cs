/*
 * Records one visit to a screen: its key, the screens before and after it, the action that led
 * there and the instant it was entered. Elapsed time is computed live from the injected clock
 * until a fixed duration is stored, and from then on the stored value is returned.
 */
using NodaTime;

namespace SeldeTo.Analytics.Navigation
{
    public class AnalyticsScreenNavigationInfo : IAnalyticsScreenNavigationInfo
    {
        private readonly IClock _clock;
        private Duration? _elapsedTime;

        public string ScreenName { get; private set; }
        public string SourceScreenName { get; internal set; }
        public string DestScreenName { get; internal set; }
        public string ActionName { get; internal set; }
        public Duration GetElapsedTime()
        {
            // Example: a screen entered at instant T and read at T+5s with nothing stored returns
            // 5 s; after SetElapsedTime the result stops moving.
            return _elapsedTime ?? _clock.GetCurrentInstant().Minus(EnterTime);
        }
        public Instant EnterTime { get; private set; }

        public void SetElapsedTime(Duration dt)
        {
            _elapsedTime = dt;
        }

        public AnalyticsScreenNavigationInfo(string screenKey, IClock clock, Instant enterTime, string actionName = null)
        {
            _clock = clock;
            ScreenName = screenKey;
            EnterTime = enterTime;
            ActionName = actionName;
        }

        public AnalyticsScreenNavigationInfo(string screenKey, IClock clock, string actionName = null) : this(screenKey, clock, clock.GetCurrentInstant(), actionName)
        {
        }
    }
}
