/*
 * Wraps an IAnalyticsService so that user id and custom attribute updates are logged and their
 * failures handled in one place. Configure sets whether calls are logged and whether errors are
 * swallowed; until it is called, both are on. Every setter runs inside HandleException, and
 * GetUserId repeats the same catch logic so that it can return a value.
 */
using System;
using SeldeTo.Analytics.Utils;
using NormeZo.FollowAnalytics;
using ILogger=NormeZo.LoggerFacade.ILogger;
using Log=NormeZo.LoggerFacade.Log;

namespace SeldeTo.Analytics.Providers.FollowAnalytics
{
    public class FollowAnalyticsUserProfileFacade : IFollowAnalyticsUserProfileFacade
    {
        private static readonly ILogger Logger = Log.ForContext<FollowAnalyticsUserProfileFacade>();

        private readonly IAnalyticsService _analyticsService;
        
        /// <summary>
        /// Default to logging calls and swallowing errors, so an unconfigured facade logs service
        /// failures and does not rethrow them.
        /// </summary>
        private bool _silentErrors = true;
        private bool _logEnabled = true;

        public FollowAnalyticsUserProfileFacade(IAnalyticsService analyticsService)
        {
            _analyticsService = analyticsService;
        }

        public void Configure(bool logEnabled, bool silentErrors)
        {
            _logEnabled = logEnabled;
            _silentErrors = silentErrors;
        }

        /// <summary>
        /// A null value logs an unset message; this also holds for the nullable overloads, since a
        /// null T? compares equal to null.
        /// </summary>
        private void _LogCustomAttribute<T>(string attributeKey, T value)
        {
            if (!_logEnabled)
                return;
            
            if(value == null)
                Logger.Info("Unset Custom Attribute={0} {1} FollowAlanlytics", attributeKey, Platform.GetPlatform());
            else
                Logger.Info("Set Custom Attribute={0} with value={1} {2} FollowAlanlytics", attributeKey, value.ToString(), Platform.GetPlatform());
        }

        public void SetCustomAttribute(string attributeKey, string value){
            HandleException(() => {
                // Logging runs before the service call, so an attribute is logged even when
                // setting it then fails.
                _LogCustomAttribute(attributeKey, value);
                _analyticsService.SetCustomAttribute(attributeKey, value);
            });
        }

        public void SetCustomAttribute(string attributeKey, bool? value){
            HandleException(() => {
                _LogCustomAttribute(attributeKey, value);
                _analyticsService.SetCustomAttribute(attributeKey, value);
            });
        }

        public void SetCustomAttribute(string attributeKey, double? value){
            HandleException(() => {
                _LogCustomAttribute(attributeKey, value);
                _analyticsService.SetCustomAttribute(attributeKey, value);
            });
        }

        public void SetCustomAttribute(string attributeKey, int? value){
            HandleException(() => {
                _LogCustomAttribute(attributeKey, value);
                _analyticsService.SetCustomAttribute(attributeKey, value);
            });
        }

        public void SetCustomAttribute(string attributeKey, DateTime? value){
            HandleException(() => {
                _LogCustomAttribute(attributeKey, value);
                _analyticsService.SetCustomAttribute(attributeKey, value);
            });
        }

        /// <summary>
        /// With errors swallowed, a failure returns null, which callers cannot tell apart from a
        /// service that has no user id.
        /// </summary>
        public string GetUserId(){
            try {
                return _analyticsService.GetUserId();
            } catch (Exception e) {
                Logger.Error(e.Message, e);
                if(!_silentErrors)
                    throw;
            }
            return null;
        }

        public void SetUserId(string userId){
            HandleException(() => {
                if(_logEnabled)
                    Logger.Info("Set User ID={0} {1} FollowAlanlytics", userId, Platform.GetPlatform());
                _analyticsService.SetUserId(userId);
            });
        }

        private void HandleException(Action action){
            try {
                action();
            } catch (Exception e) {
                // Logs every failure and rethrows it, keeping the original stack trace, only after
                // Configure has turned silent errors off.
                Logger.Error(e.Message, e);
                if(!_silentErrors)
                    throw;
            }
        }

    }
}
