/*
 * Holds the fields common to every analytics event and converts them into a FollowAnalyticsEvent.
 * The generic subclass adds an exit action rendered through its value wrapper: its AsEvent calls
 * the base one and then sets the exit action on the result.
 */
using System;
using NodaTime;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Event
{
    public abstract class BaseEvent : IEvent
    {
        protected BaseEvent(string eventName)
        {
            EventName = eventName ?? throw new ArgumentNullException(nameof(eventName));
        }

        public string EventName { get; protected set; }
        public string SourceScreen { get; set; }
        public string DestinationScreen { get; set; }
        /// <summary>
        /// Defaults to Duration.Zero, so an event sent without a timing gets a zero Elapsed.
        /// </summary>
        public Duration ElapsedTime { get; set; }

        public virtual FollowAnalyticsEvent AsEvent()
        {
            return new FollowAnalyticsEvent(EventName)
            {
                SourceScreen = SourceScreen,
                DestinationScreen = DestinationScreen,
                Elapsed = ElapsedTime.ToTimeSpan(),
            };
        }
    }

    public abstract class BaseEvent<TExitActionType> : BaseEvent, IEvent<TExitActionType>
    {
        protected BaseEvent(string eventName, IValueWrapper<TExitActionType> exitAction)
            : base(eventName)
        {
            // A null wrapper is rejected here, so SetExitAction and AsEvent need no null check.
            ExitAction = exitAction ?? throw new ArgumentNullException(nameof(exitAction));
        }

        private IValueWrapper<TExitActionType> ExitAction { get; }

        public void SetExitAction(TExitActionType exitAction)
        {
            ExitAction.Value = exitAction;
        }

        public override FollowAnalyticsEvent AsEvent()
        {
            FollowAnalyticsEvent followAnalyticsEvent = base.AsEvent();

            followAnalyticsEvent.ExitAction = ExitAction.ToString();

            return followAnalyticsEvent;
        }
    }
}
