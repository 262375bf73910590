/*
 * Wraps an IAtInternetService so that page and action tags go through one place with optional
 * logging and error swallowing. It also lets callers bind screen and event keys to tagging
 * handlers through an IConfigurableAnalyticsProxy. Initialize must run once to configure the
 * service, and TagPage refuses to run before it. Tag calls run inside HandleException, which logs
 * every exception and rethrows it only when silent errors were turned off at initialization. The
 * key-and-handler overloads hand the delegate unchanged to the proxy, while the name-based
 * overloads wrap a tagging call into a parameterless handler.
 */
using System;
using System.Collections.Generic;
using SeldeTo.Analytics.Utils;
using NormeZo.Atinternet;
using NormeZo.CrossDevice;
using NormeZo.CrossDevice.Info.Extensions;
using ILogger=NormeZo.LoggerFacade.ILogger;
using Log=NormeZo.LoggerFacade.Log;

namespace SeldeTo.Analytics.Providers.AtInternet
{

    public class AtInternetFacade : IAtInternetFacade
    {
        private static readonly ILogger Logger = Log.ForContext<IAtInternetFacade>();
        
        private readonly IAtInternetService _atInternetService;
        private readonly IConfigurableAnalyticsProxy _configurableProxy;

        /// <summary>
        /// _initialized guards against a second Initialize; _logEnabled and _silentErrors keep
        /// their defaults (logging on, errors swallowed) until Initialize succeeds.
        /// </summary>
        private bool _initialized;
        private bool _logEnabled = true;
        private bool _silentErrors = true;

        public AtInternetFacade(IConfigurableAnalyticsProxy configurableProxy)
        {
            // Takes the service from the CrossAtInternet entry point; the other constructor
            // accepts one directly.
            _atInternetService = CrossAtInternet.Current;
            _configurableProxy = configurableProxy;
        }

        public AtInternetFacade(IAtInternetService atInternetService, IConfigurableAnalyticsProxy configurableProxy)
        {
            _atInternetService = atInternetService;
            _configurableProxy = configurableProxy;
        }

        public void Initialize(string subdomain, string secureSubDomain, string siteId, int subsite, bool secure, bool logEnabled, bool debugEnabled, bool silentErrors)
        {
            // A repeated call is logged and is raised only when the silentErrors argument of this
            // call is false; the earlier configuration stays in place.
            if (_initialized)
            {
                var msg = "Facade already Initialized";
                Logger.Error(msg);
                if (!silentErrors)
                    throw new InvalidOperationException(msg);
                return;
            }

            // int.Parse throws on a non-numeric siteId before any field is set, so the facade
            // stays uninitialized and Initialize can be tried again.
            _atInternetService.Initialize(
                new XitiConfiguration(
                    subdomain,
                    int.Parse(siteId),
                    subsite,
                    secureSubDomain,
                    "xiti.com",
                    4,
                    "required",
                    secure,
                    false,
                    "/hit.xiti",
                    false,
                    true,
                    logEnabled,
                    debugEnabled,
                    true,
                    null
                )
            );

            // The flags are stored only after the service has accepted the configuration, so a
            // failing service call leaves the defaults in effect.
            _logEnabled = logEnabled;
            _silentErrors = silentErrors;
            _initialized = true;
        }

        public void RegisterScreen(string innerScreenKey, string atInternetScreenName)
        {
            // The screen name is captured in a closure; when the proxy calls it with no arguments,
            // it tags the page with default indicators and subsite.
            _configurableProxy.RegisterScreen(innerScreenKey, () => TagPage(atInternetScreenName));
        }

        public void RegisterScreen(string key, Action handler)
        {
            _configurableProxy.RegisterScreen(key, handler);
        }

        /// <summary>
        /// The typed overloads, up to seven parameters, just pass the delegate on; this facade does
        /// no argument matching of its own.
        /// </summary>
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

        public void RegisterEvent(string innerEventKey, ActionTag actionTag)
        {
            // Each of these three overloads captures its tag in a closure, so the proxy stores a
            // parameterless handler that sends the action with the default subsite.
            _configurableProxy.RegisterEvent(innerEventKey, () => TagAction(actionTag));
        }

        public void RegisterEvent(string innerEventKey, KeyValuePair<string, ActionTagType> pair)
        {
            _configurableProxy.RegisterEvent(innerEventKey, () => TagAction(pair));
        }

        public void RegisterEvent(string innerEventKey, string actionName, ActionTagType actionType)
        {
            _configurableProxy.RegisterEvent(innerEventKey, () => TagAction(actionName, actionType));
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
        /// Example: before Initialize, with default flags, AssertIsInitialized throws inside
        /// HandleException, which logs the error and returns without tagging.
        /// </summary>
        public void TagPage(string pageName, List<string> indicators = null, int subsite=-1){
            HandleException(() => {
                AssertIsInitialized();
                if (_logEnabled)
                    Logger.Info("Tag Page name={0} {1} AT", pageName, GetPlatform());
                _atInternetService.TagPage(pageName, indicators, subsite);
            });
        }
        
        public void TagPage(string pageName, int visitorId, int visitorCategory, List<string> indicators = null, int subsite=-1){
            HandleException(() => {
                AssertIsInitialized();
                if (_logEnabled)
                    Logger.Info("Tag Page name={0} {1} AT", pageName, GetPlatform());
                _atInternetService.TagPage(pageName, visitorId, visitorCategory, indicators, subsite);
            });
        }

        public void TagAction(string actionName, ActionTagType actionType, int subsite=-1){
            HandleException(() => {
                // The type is converted with ActionTagConverter inside the try, so an unknown type
                // is handled like any other tagging error.
                if (_logEnabled)
                    Logger.Info("Tag Action name={0}, Type={1} {2} AT", actionName, actionType, GetPlatform());
                _atInternetService.TagAction(actionName, ActionTagConverter.Convert(actionType), subsite);
            });
        }

        public void TagAction(KeyValuePair<string, ActionTagType> pair, int subsite=-1){
            // Splits the pair into name and type and reuses the string overload, which owns the
            // logging and error handling.
            TagAction(pair.Key, pair.Value, subsite);
        }

        public void TagAction(ActionTag action, int subsite=-1)
        {
            TagAction(action.Name, action.Type, subsite);
        }

        /// <summary>
        /// Visitor and indicator calls go straight to the service without HandleException, so their
        /// exceptions always reach the caller.
        /// </summary>
        public void SetVisitor(string visitorId){
            _atInternetService.SetVisitor(visitorId);
        }

        public void SetVisitor(string visitorId, int visitorCategory){
            _atInternetService.SetVisitor(visitorId, visitorCategory);
        }

        public void UnsetVisitor(){
            _atInternetService.UnsetVisitor();
        }

        public void AddOrUpdateAppIndicators(int index, string value){
            _atInternetService.AddOrUpdateAppIndicators(index, value);
        }

        private void AssertIsInitialized()
        {
            if (!_initialized)
                throw new InvalidOperationException("Facade must be initialized first");
        }

        private void HandleException(Action action){
            try {
                action();
            } catch (Exception e) {
                // The error is logged before the silent-errors check, so failures are recorded in
                // both modes; a bare throw keeps the original stack trace.
                Logger.Error(e.Message, e);
                if(!_silentErrors)
                    throw;
            }
        }

        /// <summary>
        /// Used only for log text; a platform that is neither iOS nor Android is reported as
        /// undefined.
        /// </summary>
        private string GetPlatform(){
            if(CrossDeviceService.DeviceInfo.IsIosPlatform())
                return "iOS";
            if(CrossDeviceService.DeviceInfo.IsAndroidPlatform())
                return "Android";
            return "platform undefined";
        }

    }
}
