using System;

namespace SeldeTo.Analytics.Providers.Localytics
{
    /// <summary>
    /// Binds screen keys of the configurable proxy to Localytics screen tags.
    /// </summary>
    public interface ILocalyticsFacade
    {
        void RegisterScreen<T>(String key, Action<T> handler);
        void TagScreen(string screenName);
    }
}
