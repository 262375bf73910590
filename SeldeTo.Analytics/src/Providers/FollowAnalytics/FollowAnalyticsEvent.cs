/*
 * AnalyticsEvent subtype taken by the FollowAnalytics facade. Each constructor passes straight to
 * the base; the third copies an existing event.
 */
using System.Collections.Generic;

namespace SeldeTo.Analytics.Providers.FollowAnalytics
{
    public class FollowAnalyticsEvent : AnalyticsEvent
    {
        public FollowAnalyticsEvent(string eventName) : base(eventName)
        {

        }

        public FollowAnalyticsEvent(string eventName, IDictionary<string, object> attributes) : base(eventName, attributes)
        {

        }

        public FollowAnalyticsEvent(AnalyticsEvent evt) : base(evt)
        {

        }
    }
}
