/*
 * Adds tracker-key registration bound to one view model type, TVm. Each method forwards the key
 * and a handler taking TVm (plus a U argument for RegisterEvent<U>) to the facade, so subclasses
 * register typed handlers without restating the type.
 */
using System;

namespace prinevio.Sources.Analytics
{
    public abstract class BaseFollowAnalyticsConfigurer<TVm> : BaseFollowAnalyticsConfigurer
    {
        protected BaseFollowAnalyticsConfigurer(SeldeTo.Analytics.Providers.FollowAnalytics.IFollowAnalyticsFacade followAnalytics) : base(followAnalytics)
        {
        }

        protected BaseFollowAnalyticsConfigurer()
        {
            // empty constructor for xaml use
        }

        public virtual void RegisterScreen(string trackerKey, Action<TVm> handler)
        {
            this.FollowAnalytics.RegisterScreen(trackerKey, handler);
        }

        public virtual void RegisterEvent(string trackerKey, Action<TVm> handler)
        {
            this.FollowAnalytics.RegisterEvent(trackerKey, handler);
        }

        public virtual void RegisterEvent<U>(string trackerKey, Action<TVm, U> handler)
        {
            this.FollowAnalytics.RegisterEvent(trackerKey, handler);
        }
    }
}
