/*
 * Defines the base analytics event: source and destination screens, a NodaTime elapsed duration,
 * and conversion to a FollowAnalytics event. Variance-annotated factory and exit-action interfaces
 * build on it, beside a settable value wrapper.
 */
using NodaTime;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Event
{
    public interface IEvent
    {
        string SourceScreen { get; set; }

        string DestinationScreen { get; set; }

        Duration ElapsedTime { get; set; }

        FollowAnalyticsEvent AsEvent();
    }

    public interface IEventFactory<out TEvent> where TEvent : IEvent
    {
        TEvent Create();
    }
    
    public interface IEvent<in TExitActionType> : IEvent
    {
        void SetExitAction(TExitActionType exitAction);
    }

    public interface IValueWrapper<T>
    {
        T Value { get; set; }
    }
}
