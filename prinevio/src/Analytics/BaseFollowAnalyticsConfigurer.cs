/*
 * Base for analytics configurers started by an Autofac container: Start runs Initialize, which
 * hooks the virtual screen entering and exiting handlers to the facade's events. Subclasses
 * override those handlers and register tracker keys. TagEvent fills in missing navigation data
 * from the facade before forwarding an event, and TagExitEvent adds the destination and exit
 * action first. The facade must be set, by constructor or property, before Start runs.
 */
using System;
using Autofac;
using SeldeTo.Analytics;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Providers.AtInternet;
using SeldeTo.Analytics.Providers.FollowAnalytics;

namespace prinevio.Sources.Analytics
{
    public abstract class BaseFollowAnalyticsConfigurer : IStartable
    {
        public IFollowAnalyticsFacade FollowAnalytics { get; set; }

        protected BaseFollowAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
        {
            FollowAnalytics = followAnalytics;
        }

        /// <summary>
        /// Leaves FollowAnalytics null, so the property has to be assigned before Initialize or any
        /// tagging call.
        /// </summary>
        protected BaseFollowAnalyticsConfigurer()
        {
            // empty constructor for xaml use
        }

        public virtual void Initialize()
        {
            FollowAnalytics.ScreenEntering += HandleScreenEntering;
            FollowAnalytics.ScreenExiting += HandleScreenExiting;
        }


        public virtual void HandleScreenEntering(object sender, ScreenChangedEventArgs e)
        {
        }

        public virtual void HandleScreenExiting(object sender, ScreenChangedEventArgs e)
        {
        }

        public virtual void RegisterScreen(string trackerKey, string screenName)
        {
            this.FollowAnalytics.RegisterScreen(trackerKey, screenName);
        }

        /// <summary>
        /// Only unset fields are filled: an empty source screen takes the current screen name, and
        /// a zero Elapsed takes the time measured by the current navigation info, so values the
        /// caller set are kept.
        /// </summary>
        public virtual void TagEvent(FollowAnalyticsEvent evt)
        {
            if (String.IsNullOrEmpty(evt.SourceScreen))
            {
                evt.SourceScreen = FollowAnalytics.CurrentNavigationInfo.SourceScreenName;
            }

            if (evt.Elapsed == default(TimeSpan))
            {
                evt.Elapsed = FollowAnalytics.CurrentNavigationInfo.GetElapsedTime().ToTimeSpan();
            }

            this.FollowAnalytics.TagEvent(evt);
        }

        /// <summary>
        /// A null or empty actionName keeps any ExitAction already on the event, such as one set by
        /// an earlier button handler.
        /// </summary>
        public virtual void TagExitEvent(FollowAnalyticsEvent evt, String destScreenName, String actionName = null)
        {
            evt.DestinationScreen = destScreenName;

            if (!String.IsNullOrEmpty(actionName))
            {
                evt.ExitAction = actionName;
            }

            TagEvent(evt);
        }

        public virtual void Start()
        {
            Initialize();
        }
    }
}
