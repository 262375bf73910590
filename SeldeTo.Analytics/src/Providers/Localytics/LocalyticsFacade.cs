/*
 * Logs Localytics screen tags and forwards screen handler registration to the configurable proxy.
 * Configure sets the flags that TagScreen and HandleException read. TagScreen runs its work
 * through HandleException, which logs any exception and rethrows it only when silent errors are
 * off.
 */
using System;
using SeldeTo.Analytics.Utils;
using NormeZo.LoggerFacade;

namespace SeldeTo.Analytics.Providers.Localytics
{
    /// <summary>
    /// Tags Localytics screens, recorded in the log, and registers screen handlers with the
    /// configurable proxy. Errors are logged and, when silent errors are on, swallowed.
    /// </summary>
    public class LocalyticsFacade : ILocalyticsFacade
    {
        private static readonly ILogger Logger = Log.ForContext<LocalyticsFacade>();

        private readonly IConfigurableAnalyticsProxy _configurableProxy;

        /// <summary>
        /// Both flags stay on until Configure runs, so a facade used before activation logs and
        /// swallows errors.
        /// </summary>
        bool _silentErrors = true;
        bool _logEnabled = true;

        public LocalyticsFacade(IConfigurableAnalyticsProxy configurableProxy)
        {
            _configurableProxy = configurableProxy;
        }

        /// <summary>
        /// Called by LocalyticsModule on activation.
        /// </summary>
        public void Configure(long sessionTimeout, bool logEnabled, bool silentErrors)
        {
            _logEnabled = logEnabled;
            _silentErrors = silentErrors;

            // The session timeout is only written to the log here, and nothing keeps it.
            if (_logEnabled)
                Logger.Info("Session timeout={0} {1} Localytics", sessionTimeout, Platform.GetPlatform());
        }

        public void RegisterScreen<T>(string key, Action<T> handler)
        {
            // This call is not wrapped by HandleException, so proxy errors reach the caller
            // whatever the silent flag says.
            _configurableProxy.RegisterScreen(key, handler);
        }

        public void TagScreen(string screenName)
        {
            HandleException(() =>
            {
                if (_logEnabled)
                    Logger.Info("Tag Screen name={0} {1} Localytics", screenName, Platform.GetPlatform());
            });
        }

        private void HandleException(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Logger.Error(e.Message, e);
                // A bare throw keeps the original stack trace.
                if (!_silentErrors)
                    throw;
            }
        }
    }
}
