/*
 * Connects configurable-proxy keys to FollowAnalytics. Registering a key with a name makes a later
 * dispatch of that key call TagScreen, TagEvent or TagError. Events and errors are flattened by
 * the post-processor, optionally logged, and sent to IAnalyticsService. Screens update the
 * navigation controller and, unless turned off, also send an "Ecran vu" event. TagExitScreen
 * remembers the current screen and subscribes to the outside-app resume notification, so that
 * coming back re-tags that screen. Every tag runs through HandleException, and the
 * navigation-monitor members forward to the injected or default monitor.
 */
using Newtonsoft.Json;
using SeldeTo.Analytics.Navigation;
using SeldeTo.Analytics.Utils;
using System;
using System.Collections.Generic;
using NormeZo.Application.Navigation;
using NormeZo.FollowAnalytics;
using NormeZo.LoggerFacade;

namespace SeldeTo.Analytics.Providers.FollowAnalytics
{
    public class FollowAnalyticsFacade : IFollowAnalyticsFacade, IAnalyticsNavigationMonitor
    {
        private static readonly ILogger Logger = Log.ForContext<FollowAnalyticsFacade>();

        private readonly IConfigurableAnalyticsProxy _configurableProxy;
        private readonly IAnalyticsNavigationMonitor _navigationMonitor;
        private readonly IAnalyticsNavigationController _navigationController;
        private readonly IAnalyticsService _analyticsService;
        private readonly IAnalyticsEventPostProcessor _postProcessor;
        private readonly IOutsideAppNavigationFlowManager _outsideAppNavigationFlowManager;
        /// <summary>
        /// False by default, so TagScreen also emits "Ecran vu" until IgnoreEcranVuEvent(true) is
        /// called.
        /// </summary>
        private bool _ignoreEcranVuEvent;

        public IFollowAnalyticsUserProfileFacade User { get; }
        /// <summary>
        /// Starts as true, so tagging failures are swallowed until Configure turns them into
        /// rethrows. Both flags are read at call time.
        /// </summary>
        bool _silentErrors = true;
        bool _logEnabled = true;
        /// <summary>
        /// The screen that was current when TagExitScreen last ran. Each TagExitScreen call
        /// overwrites it, and HandleOnNavigationResume reads it.
        /// </summary>
        private string _screenNameBeforeTagExitScreen;

        public FollowAnalyticsFacade(
            IAnalyticsService analyticsService,
            IConfigurableAnalyticsProxy configurableProxy,
            IAnalyticsEventPostProcessor analyticsEventPostProcessor,
            IAnalyticsNavigationMonitor analyticsNavigationMonitor,
            IAnalyticsNavigationController analyticsNavigationController,
            IOutsideAppNavigationFlowManager outsideAppNavigationFlowManager
            )
        {
            this._analyticsService = analyticsService;
            this._configurableProxy = configurableProxy;
            this._postProcessor = analyticsEventPostProcessor;
            this._navigationMonitor = analyticsNavigationMonitor;
            this._navigationController = analyticsNavigationController;
            this._outsideAppNavigationFlowManager = outsideAppNavigationFlowManager;

            // The user-profile facade shares the same analytics service. Configure forwards its
            // flags to it.
            this.User = new FollowAnalyticsUserProfileFacade(analyticsService);
        }

        public FollowAnalyticsFacade(
            IAnalyticsService analyticsService,
            IConfigurableAnalyticsProxy configurableAnalyticsProxy,
            IAnalyticsNavigationMonitor navigationMonitor,
            IAnalyticsNavigationController navigationController,
            IOutsideAppNavigationFlowManager outsideAppNavigationFlowManager
            ) :
            this(
                analyticsService,
                configurableAnalyticsProxy,
                new AnalyticsEventPostProcessor(),
                navigationMonitor,
                navigationController,
                outsideAppNavigationFlowManager
                )
        {
        }

        /// <summary>
        /// Does not chain to the main constructor. A single DefaultAnalyticsNavigationMonitor
        /// serves as both monitor and controller, so entering a screen and querying navigation go
        /// to the same object.
        /// </summary>
        public FollowAnalyticsFacade(
            IAnalyticsService analyticsService,
            IConfigurableAnalyticsProxy configurableAnalyticsProxy,
            IOutsideAppNavigationFlowManager outsideAppNavigationFlowManager
            )
        {
            this._analyticsService = analyticsService;
            this._configurableProxy = configurableAnalyticsProxy;
            this._outsideAppNavigationFlowManager = outsideAppNavigationFlowManager;
            this._postProcessor = new AnalyticsEventPostProcessor();

            var navigationMonitor = new DefaultAnalyticsNavigationMonitor();
            this._navigationMonitor = navigationMonitor;
            this._navigationController = navigationMonitor;

            this.User = new FollowAnalyticsUserProfileFacade(analyticsService);
        }

        public void CanReEnterScreen(bool canReEnterScreen)
        {
            _navigationController.CanReEnterScreen = canReEnterScreen;
        }

        /// <summary>
        /// Takes effect from the next tag onward, because each tag reads the fields when it runs.
        /// </summary>
        public void Configure(bool logEnabled, bool silentErrors)
        {
            _silentErrors = silentErrors;
            _logEnabled = logEnabled;

            this.User.Configure(logEnabled, silentErrors);
        }

        public void IgnoreEcranVuEvent(bool ignoreEcranVuEvent)
        {
            _ignoreEcranVuEvent = ignoreEcranVuEvent;
        }

        /// <summary>
        /// The lambda captures the FollowAnalytics name and takes no parameters, so arguments sent
        /// with innerScreenKey never reach TagScreen.
        /// </summary>
        public void RegisterScreen(string innerScreenKey, string followAnalyticsScreenName)
        {
            _configurableProxy.RegisterScreen(innerScreenKey, () => TagScreen(followAnalyticsScreenName));
        }

        /// <summary>
        /// These overloads forward to the proxy unchanged, with no FollowAnalytics call added.
        /// </summary>
        public void RegisterScreen(string key, Action handler)
        {
            _configurableProxy.RegisterScreen(key, handler);
        }

        public void RegisterScreen<T>(string key, Action<T> handler)
        {
            _configurableProxy.RegisterScreen(key, handler);
        }

        public void RegisterScreen<T, U>(string key, Action<T, U> handler)
        {
            _configurableProxy.RegisterScreen(key, handler);
        }

        public void RegisterScreen<T, U, V>(string key, Action<T, U, V> handler)
        {
            _configurableProxy.RegisterScreen(key, handler);
        }

        public void RegisterScreen<T, U, V, W>(string key, Action<T, U, V, W> handler)
        {
            _configurableProxy.RegisterScreen(key, handler);
        }

        public void RegisterScreen<T, U, V, W, X>(string key, Action<T, U, V, W, X> handler)
        {
            _configurableProxy.RegisterScreen(key, handler);
        }

        public void RegisterScreen<T, U, V, W, X, Y>(string key, Action<T, U, V, W, X, Y> handler)
        {
            _configurableProxy.RegisterScreen(key, handler);
        }

        public void RegisterScreen<T, U, V, W, X, Y, Z>(string key, Action<T, U, V, W, X, Y, Z> handler)
        {
            _configurableProxy.RegisterScreen(key, handler);
        }

        /// <summary>
        /// Same pattern as the screen variant. Dispatching innerEventKey tags
        /// followAnalyticsEventName and drops any sent arguments.
        /// </summary>
        public void RegisterEvent(string innerEventKey, string followAnalyticsEventName)
        {
            _configurableProxy.RegisterEvent(innerEventKey, () => TagEvent(followAnalyticsEventName));
        }

        public void RegisterEvent(string key, Action handler)
        {
            _configurableProxy.RegisterEvent(key, handler);
        }

        public void RegisterEvent<T>(string key, Action<T> handler)
        {
            _configurableProxy.RegisterEvent(key, handler);
        }

        public void RegisterEvent<T, U>(string key, Action<T, U> handler)
        {
            _configurableProxy.RegisterEvent(key, handler);
        }

        public void RegisterEvent<T, U, V>(string key, Action<T, U, V> handler)
        {
            _configurableProxy.RegisterEvent(key, handler);
        }

        public void RegisterEvent<T, U, V, W>(string key, Action<T, U, V, W> handler)
        {
            _configurableProxy.RegisterEvent(key, handler);
        }

        public void RegisterEvent<T, U, V, W, X>(string key, Action<T, U, V, W, X> handler)
        {
            _configurableProxy.RegisterEvent(key, handler);
        }

        public void RegisterEvent<T, U, V, W, X, Y>(string key, Action<T, U, V, W, X, Y> handler)
        {
            _configurableProxy.RegisterEvent(key, handler);
        }

        public void RegisterEvent<T, U, V, W, X, Y, Z>(string key, Action<T, U, V, W, X, Y, Z> handler)
        {
            _configurableProxy.RegisterEvent(key, handler);
        }

        /// <summary>
        /// Registers through the proxy's error registration, so dispatching the key calls TagError
        /// with the captured name.
        /// </summary>
        public void RegisterError(string innerEventKey, string followAnalyticsErrorName)
        {
            _configurableProxy.RegisterError(innerEventKey, () => TagError(followAnalyticsErrorName));
        }

        public void RegisterError(string key, Action handler)
        {
            _configurableProxy.RegisterError(key, handler);
        }

        public void RegisterError<T>(string key, Action<T> handler)
        {
            _configurableProxy.RegisterError(key, handler);
        }

        public void RegisterError<T, U>(string key, Action<T, U> handler)
        {
            _configurableProxy.RegisterError(key, handler);
        }

        public void RegisterError<T, U, V>(string key, Action<T, U, V> handler)
        {
            _configurableProxy.RegisterError(key, handler);
        }

        public void RegisterError<T, U, V, W>(string key, Action<T, U, V, W> handler)
        {
            _configurableProxy.RegisterError(key, handler);
        }

        public void RegisterError<T, U, V, W, X>(string key, Action<T, U, V, W, X> handler)
        {
            _configurableProxy.RegisterError(key, handler);
        }

        public void RegisterError<T, U, V, W, X, Y>(string key, Action<T, U, V, W, X, Y> handler)
        {
            _configurableProxy.RegisterError(key, handler);
        }

        public void RegisterError<T, U, V, W, X, Y, Z>(string key, Action<T, U, V, W, X, Y, Z> handler)
        {
            _configurableProxy.RegisterError(key, handler);
        }

        /// <summary>
        /// The event starts with no attributes and no navigation fields. Elapsed is zero, so the
        /// post-processed map is empty.
        /// </summary>
        public void TagEvent(string eventName)
        {
            TagEvent(new FollowAnalyticsEvent(eventName));
        }

        /// <summary>
        /// The attributes dictionary becomes the event's own map; it is not copied.
        /// </summary>
        public void TagEvent(string eventName, IDictionary<string, object> attributes)
        {
            TagEvent(new FollowAnalyticsEvent(eventName, attributes));
        }

        /// <summary>
        /// Post-processing happens before logging, so the log shows exactly the map that is sent.
        /// JSON serialization runs only when logging is on.
        /// </summary>
        public void TagEvent(FollowAnalyticsEvent evt)
        {
            HandleException(() =>
            {
                var attributes = _postProcessor.PostProcess(evt);
                if (_logEnabled)
                {
                    Logger.Info("Tag Event name={0} with {1} {2} FollowAnalytics", evt.Name, JsonConvert.SerializeObject(attributes), Platform.GetPlatform());
                }
                _analyticsService.TagEvent(evt.Name, attributes);
            });
        }

        public void TagError(string errorName)
        {
            TagError(new FollowAnalyticsEvent(errorName));
        }

        public void TagError(string errorName, IDictionary<string, object> attributes)
        {
            TagError(new FollowAnalyticsEvent(errorName, attributes));
        }

        /// <summary>
        /// Mirrors TagEvent, except that the final call is the service's TagError.
        /// </summary>
        public void TagError(FollowAnalyticsEvent evt)
        {
            HandleException(() =>
            {
                var attributes = _postProcessor.PostProcess(evt);
                if (_logEnabled)
                {
                    Logger.Info("Tag Error name={0} with {1} {2} FollowAnalytics", evt.Name, JsonConvert.SerializeObject(attributes), Platform.GetPlatform());
                }
                _analyticsService.TagError(evt.Name, attributes);
            });
        }

        /// <summary>
        /// Example: TagScreen("Accueil") calls EnterScreen("Accueil") and then TagEvent("Ecran vu",
        /// {Nom: "Accueil"}). This string map bypasses the post-processor. If EnterScreen throws,
        /// the "Ecran vu" event is not sent.
        /// </summary>
        public void TagScreen(string screenName)
        {
            HandleException(() =>
            {
                if (_logEnabled)
                {
                    Logger.Info("Tag Screen name={0} {1} FollowAnalytics", screenName, Platform.GetPlatform());
                }

                _navigationController.EnterScreen(screenName);

                if (!_ignoreEcranVuEvent)
                {
                    var eventName = "Ecran vu";
                    var attributes = new Dictionary<string, string> { { "Nom", screenName } };
                    if (_logEnabled)
                    {
                        Logger.Info("Tag Event name={0} with {1} {2} FollowAnalytics", eventName, JsonConvert.SerializeObject(attributes), Platform.GetPlatform());
                    }
                    _analyticsService.TagEvent(eventName, attributes);
                }
            });
        }

        /// <summary>
        /// The current screen must be read before TagScreen makes screenName current. Unlike the
        /// resume handler, this reads CurrentNavigationInfo without a null check; a null then goes
        /// to HandleException, and neither the subscription nor the tag happens.
        /// </summary>
        public void TagExitScreen(string screenName)
        {
            HandleException(() =>
            {
                if (_logEnabled)
                {
                    Logger.Info("Tag Exit Screen name={0} {1} FollowAnalytics", screenName, Platform.GetPlatform());
                }

                _screenNameBeforeTagExitScreen = _navigationMonitor.CurrentNavigationInfo.ScreenName;
                RegisterOutsideAppNavigationHandlers();
                TagScreen(screenName);
            });
        }
        
        /// <summary>
        /// Removing the handler before adding it keeps repeated TagExitScreen calls from stacking
        /// subscriptions.
        /// </summary>
        private void RegisterOutsideAppNavigationHandlers()
        {
            UnregisterOutsideAppNavigationHandlers();

            _outsideAppNavigationFlowManager.OnNavigationResume += HandleOnNavigationResume;
        }

        private void UnregisterOutsideAppNavigationHandlers()
        {
            _outsideAppNavigationFlowManager.OnNavigationResume -= HandleOnNavigationResume;
        }

        /// <summary>
        /// Fires at most once per TagExitScreen. Example: exit tagged from "Panier", and on resume
        /// the current screen is still the exit screen, so "Panier" is tagged again. A null current
        /// info also differs from the saved name and re-tags.
        /// </summary>
        private void HandleOnNavigationResume()
        {
            UnregisterOutsideAppNavigationHandlers();
            if (_navigationMonitor.CurrentNavigationInfo?.ScreenName != _screenNameBeforeTagExitScreen)
            {
                TagScreen(_screenNameBeforeTagExitScreen);
            }
        }

        /// <summary>
        /// _silentErrors is read at the moment of failure. The exception message is logged as the
        /// log text, and a bare throw keeps the original stack.
        /// </summary>
        private void HandleException(Action action)
        {
            try
            {
                action.Invoke();
            }
            catch (Exception ex)
            {
                Logger.Error(ex.Message, ex);

                if (!_silentErrors)
                {
                    throw;
                }
            }
        }

        public IAnalyticsScreenNavigationInfo CurrentNavigationInfo => _navigationMonitor.CurrentNavigationInfo;

        /// <summary>
        /// Subscriptions attach directly to the monitor's events, so handlers are raised by the
        /// monitor, not by this facade.
        /// </summary>
        public event EventHandler<ScreenChangedEventArgs> ScreenEntering
        {
            add { _navigationMonitor.ScreenEntering += value; }
            remove { _navigationMonitor.ScreenEntering -= value; }
        }

        public event EventHandler<ScreenChangedEventArgs> ScreenExiting
        {
            add { _navigationMonitor.ScreenExiting += value; }
            remove { _navigationMonitor.ScreenExiting -= value; }
        }

        public IAnalyticsScreenNavigationInfo GetNavigationInfo(string screenName)
        {
            return this._navigationMonitor.GetNavigationInfo(screenName);
        }
    }
}
