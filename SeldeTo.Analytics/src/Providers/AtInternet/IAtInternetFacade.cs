/*
 * Facade over AT Internet tagging. After Initialize, it maps inner screen and event keys to AT
 * Internet page names or action tags, and accepts handlers for those keys in no-argument to
 * seven-argument forms. It also exposes the same tagging and visitor methods as
 * IAtInternetAnalyticsService, plus app indicators. AtInternetModule calls Initialize on
 * activation and gives the facade its named configurable proxy.
 */
using System;
using System.Collections.Generic;
using NormeZo.Application;

namespace SeldeTo.Analytics.Providers.AtInternet
{
    public interface IAtInternetFacade
    {
        /// <summary>
        /// AtInternetModule passes arguments in this order: Subdomain, SecureSubdomain, SiteId,
        /// SubSiteId as subsite, Secure, LogEnabled, DebugEnabled, SilentError. Swapping two
        /// neighbouring bools would still compile.
        /// </summary>
        void Initialize(string subdomain, string secureSubDomain, string siteId, int subsite, bool secure, bool logEnabled, bool debugEnabled, bool silentErrors);
        /// <summary>
        /// This string overload links a key to an AT Internet page name, while the handler
        /// overloads below take code instead.
        /// </summary>
        void RegisterScreen(string innerScreenKey, string atInternetScreenName);
        void RegisterScreen(String key, Action handler);
        void RegisterScreen<T>(String key, Action<T> handler);
        void RegisterScreen<T, U>(String key, Action<T, U> handler);
        void RegisterScreen<T, U, V>(String key, Action<T, U, V> handler);
        void RegisterScreen<T, U, V, W>(String key, Action<T, U, V, W> handler);
        void RegisterScreen<T, U, V, W, X>(String key, Action<T, U, V, W, X> handler);
        void RegisterScreen<T, U, V, W, X, Y>(String key, Action<T, U, V, W, X, Y> handler);
        void RegisterScreen<T, U, V, W, X, Y, Z>(String key, Action<T, U, V, W, X, Y, Z> handler);

        /// <summary>
        /// Three ways to map an event key to an action: an ActionTag, a name and type pair, or the
        /// name and type given separately.
        /// </summary>
        void RegisterEvent(string innerEventKey, ActionTag actionTag);
        void RegisterEvent(string innerEventKey, KeyValuePair<string, ActionTagType> pair);
        void RegisterEvent(string innerEventKey, string actionName, ActionTagType actionType);
        void RegisterEvent(String key, Action handler);
        void RegisterEvent<T>(String key, Action<T> handler);
        void RegisterEvent<T, U>(String key, Action<T, U> handler);
        void RegisterEvent<T, U, V>(String key, Action<T, U, V> handler);
        void RegisterEvent<T, U, V, W>(String key, Action<T, U, V, W> handler);
        void RegisterEvent<T, U, V, W, X>(String key, Action<T, U, V, W, X> handler);
        void RegisterEvent<T, U, V, W, X, Y>(String key, Action<T, U, V, W, X, Y> handler);
        void RegisterEvent<T, U, V, W, X, Y, Z>(String key, Action<T, U, V, W, X, Y, Z> handler);

        void TagPage(String pageName, List<string> indicators = null, int subsite = -1);

        [Obsolete("Use TagPage + SetVisitor + UnSetVisitor")]
        void TagPage(String pageName, int visitorId, int visitorCategory, List<string> indicators = null, int subsite = -1);
        void TagAction(String actionName, ActionTagType actionType, int subsite = -1);
        void TagAction(KeyValuePair<string, ActionTagType> pair, int subsite = -1);
        void TagAction(ActionTag action, int subsite = -1);
        void SetVisitor(string visitorId);
        void SetVisitor(string visitorId, int visitorCategory);
        void UnsetVisitor();

        void AddOrUpdateAppIndicators(int index, string value);
    }
}
