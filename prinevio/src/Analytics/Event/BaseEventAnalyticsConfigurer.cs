using System;
using Autofac;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics.Event
{
    /// <summary>
    /// Base class for following analytics event's configurer.
    ///
    /// This class handles the event lifecycle, which is only based on a monitored page
    /// for which events are configured.
    /// Retrieving the common data from the page, you may decline and fill up event's parameters at specific
    /// moments (i.e. on screen entering and/or exiting) and event is then sent within screen exiting.
    /// Waiting for the next page, all event's parameters are flushed.
    /// </summary>
    /// <typeparam name="TEvent">Type of the event</typeparam>
    public abstract class BaseEventAnalyticsConfigurer<TEvent> : IStartable, IDisposable
        where TEvent : class, IEvent
    {
        /// <summary>
        /// Produces a fresh event each time the monitored screen is entered or an event has been
        /// sent.
        /// </summary>
        private readonly Func<TEvent> _eventFactory;
        private bool _disposed;

        protected BaseEventAnalyticsConfigurer(
            IFollowAnalyticsFacade followAnalytics,
            IEventFactory<TEvent> eventFactory,
            string eventScreenName)
            : this(followAnalytics, () => eventFactory.Create(), eventScreenName)
        {
        }

        protected BaseEventAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics, Func<TEvent> eventFactory, string eventScreenName)
        {
            FollowAnalytics = followAnalytics;
            EventScreenName = eventScreenName;
            _eventFactory = eventFactory;
            // An event exists before any screen callback, so handlers can write to Event straight
            // away.
            Reset();

            // Screen handlers subscribe in the constructor, but trackers register only in Start;
            // events are unhooked only by Dispose.
            FollowAnalytics.ScreenEntering += HandleOnScreenEntering;
            FollowAnalytics.ScreenExiting += HandleOnScreenExiting;
        }

        public TEvent Event { get; private set; }

        public string EventScreenName { get; protected set; }

        protected IFollowAnalyticsFacade FollowAnalytics { get; }

        public void Start()
        {
            RegisterTracker();
        }

        /// <summary>
        /// Registers all trackers ho handle specified event.
        /// 
        /// For each call belonging to registered tracker, at least one event's parameter
        /// should be completed.
        /// </summary>
        protected virtual void RegisterTracker()
        {
        }

        public void Dispose()
        {
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }

            if (disposing)
            {
                FollowAnalytics.ScreenEntering -= HandleOnScreenEntering;
                FollowAnalytics.ScreenExiting -= HandleOnScreenExiting;
            }

            _disposed = true;
        }

        private void Reset()
        {
            Event = _eventFactory();
        }

        /// <summary>
        /// The event is always replaced after sending, so values from one visit never leak into the
        /// next.
        /// </summary>
        private void SendEvent()
        {
            if (Event != null)
            {
                FollowAnalytics.TagEvent(Event.AsEvent());
            }

            Reset();
        }

        private void HandleOnScreenEntering(object sender, ScreenChangedEventArgs args)
        {
            if (args.Info.ScreenName == EventScreenName)
            {
                // Entering the screen discards whatever accumulated since the last send before
                // setting the source screen.
                Reset();
                Event.SourceScreen = args.Info.SourceScreenName;
                OnScreenHasEntered(sender, args);
            }
        }

        protected virtual void OnScreenHasEntered(object sender, ScreenChangedEventArgs args)
        {
        }

        private void HandleOnScreenExiting(object sender, ScreenChangedEventArgs args)
        {
            if (args.Info.ScreenName == EventScreenName)
            {
                // Subclasses fill their fields first; destination and elapsed time are then set
                // here, so they cannot be overwritten before the send.
                OnScreenWillExit(sender, args);
                Event.DestinationScreen = args.Info.DestScreenName;
                Event.ElapsedTime = args.Info.GetElapsedTime();

                SendEvent();
            }
        }

        protected virtual void OnScreenWillExit(object sender, ScreenChangedEventArgs args)
        {
        }
    }
}
