using SeldeTo.Analytics.Navigation;
using System;
using System.Collections.Generic;

namespace SeldeTo.Analytics.Providers.FollowAnalytics
{
    /// <summary>
    /// Permet d'adapter le proxy aux caractéristiques de FollowAnalytics
    /// </summary>
    public interface IFollowAnalyticsFacade : IAnalyticsNavigationMonitor
    {
        /// <summary>
        /// User profile operations for the same provider, exposed through the facade.
        /// </summary>
        IFollowAnalyticsUserProfileFacade User { get; }
        /// <summary>
        /// some screens need to be entered more than once
        /// </summary>
        /// <param name="canReEnterScreen">A boolean that tells if a screen can be entered multiple times</param>
        void CanReEnterScreen(bool canReEnterScreen);
        /// <summary>
        /// Called by FollowAnalyticsModule on activation, before CanReEnterScreen.
        /// </summary>
        void Configure(bool logEnabled, bool silentErrors);
        /// <summary>
        /// Indique si les EcranVu de l'UIKit sont ignorés
        /// </summary>
        /// <param name="ignoreEcranVuEvent">Le flag d'activation/désactivation</param>
        void IgnoreEcranVuEvent(bool ignoreEcranVuEvent);
        /// <summary>
        /// Associe une clé logique à la classe d'EcransVus du SDK FollowAnalytics
        /// </summary>
        /// <param name="innerScreenKey">La clé logique de l'écran/page vu</param>
        /// <param name="followAnalyticsScreenName">La class de l'EcranVu correspondant</param>
        void RegisterScreen(string innerScreenKey, string followAnalyticsScreenName);
        /// <summary>
        /// The handler overloads let a screen key run custom code instead of mapping it to a fixed
        /// screen name.
        /// </summary>
        void RegisterScreen(String key, Action handler);
        void RegisterScreen<T>(String key, Action<T> handler);
        void RegisterScreen<T, U>(String key, Action<T, U> handler);
        void RegisterScreen<T, U, V>(String key, Action<T, U, V> handler);
        void RegisterScreen<T, U, V, W>(String key, Action<T, U, V, W> handler);
        void RegisterScreen<T, U, V, W, X>(String key, Action<T, U, V, W, X> handler);
        void RegisterScreen<T, U, V, W, X, Y>(String key, Action<T, U, V, W, X, Y> handler);
        void RegisterScreen<T, U, V, W, X, Y, Z>(String key, Action<T, U, V, W, X, Y, Z> handler);

        /// <summary>
        /// Maps an inner event key to a fixed FollowAnalytics event name.
        /// </summary>
        void RegisterEvent(string innerEventKey, string followAnalyticsEventName);
        void RegisterEvent(String key, Action handler);
        void RegisterEvent<T>(String key, Action<T> handler);
        void RegisterEvent<T, U>(String key, Action<T, U> handler);
        void RegisterEvent<T, U, V>(String key, Action<T, U, V> handler);
        void RegisterEvent<T, U, V, W>(String key, Action<T, U, V, W> handler);
        void RegisterEvent<T, U, V, W, X>(String key, Action<T, U, V, W, X> handler);
        void RegisterEvent<T, U, V, W, X, Y>(String key, Action<T, U, V, W, X, Y> handler);
        void RegisterEvent<T, U, V, W, X, Y, Z>(String key, Action<T, U, V, W, X, Y, Z> handler);

        /// <summary>
        /// Maps an inner error key to a fixed FollowAnalytics error name.
        /// </summary>
        void RegisterError(string innerErrorKey, string followAnalyticsErrorName);
        void RegisterError(String key, Action handler);
        void RegisterError<T>(String key, Action<T> handler);
        void RegisterError<T, U>(String key, Action<T, U> handler);
        void RegisterError<T, U, V>(String key, Action<T, U, V> handler);
        void RegisterError<T, U, V, W>(String key, Action<T, U, V, W> handler);
        void RegisterError<T, U, V, W, X>(String key, Action<T, U, V, W, X> handler);
        void RegisterError<T, U, V, W, X, Y>(String key, Action<T, U, V, W, X, Y> handler);
        void RegisterError<T, U, V, W, X, Y, Z>(String key, Action<T, U, V, W, X, Y, Z> handler);

        void TagScreen(string screenName);
        /// <summary>
        /// Tags the exit from a screen, the counterpart of TagScreen.
        /// </summary>
        void TagExitScreen(string screenName);

        void TagEvent(string eventName);
        /// <summary>
        /// The attributes overloads attach extra key and value data to the tagged event.
        /// </summary>
        void TagEvent(string eventName, IDictionary<string, object> attributes);
        void TagEvent(FollowAnalyticsEvent evt);

        void TagError(string errorName);
        void TagError(string errorName, IDictionary<string, object> attributes);
        void TagError(FollowAnalyticsEvent evt);
    }
}
