/*
 * Keeps the shared logger in step with a log configuration that can change while the app runs, and
 * stores the last accepted one in settings. Start reads the saved level and line limit and applies
 * them. After that, each LogConfig change announced by the config manager is applied and, if
 * accepted, written back to the same two keys, so the next Start picks it up. Applying sets the
 * root log level, pushes the line limit to the crypto log data source and raises logConfigChanged.
 * IsEnabled gates every apply.
 */
using System;
using System.ComponentModel;
using Autofac;
using SeldeTo.Core.Services.Logging;
using NormeZo.LoggerFacade;
using NormeZo.Logging;
using Plugin.Settings.Abstractions;

namespace SeldeTo.Core.Services.Logging
{
    public class DynamicLoggerConfigurator : IDynamicLoggerConfigurator, IStartable
    {
        #region Members


        /// <summary>
        /// The IStartable or not running
        /// </summary>
        public bool IsStarted { get; private set; }


        // Setting's keys
        public const string LogLevelSettingsKey = "__LogConfig_LogLevelSettings";
        /// <summary>
        /// Both keys hold ints. SaveAsDefaults writes the level as its int value, and LoadDefaults
        /// reads it back through the int constructor of LogConfigData, so the two methods must stay
        /// in agreement.
        /// </summary>
        public const string LogSendMaxLinesSettingsKey = "__LogConfig_LogSendMaxLinesSettings";

        /// <summary>
        /// Starts with an empty handler, so ApplyConfig can raise the event without a null check.
        /// </summary>
        public event LogConfigChangedEventHandler logConfigChanged = (e) => { };

        private readonly ISettings _settings;
        private readonly ILogConfigManager _logConfigManager;
        private readonly ICryptoLogDataSourceService _cryptoLogDataSourceService;

        /// <summary>The current configuration, not whom returned by the configuration manager.</summary>
        private LogConfigData CurrentLogConfig;
        private static readonly ILogger Logger = Log.ForContext<DynamicLoggerConfigurator>();

        /// <summary>
        /// While false, ApplyConfig rejects every config. Neither the startup defaults nor later
        /// manager changes reach the logger, and nothing is saved.
        /// </summary>
        public bool IsEnabled { get; set; } = true;
        #endregion

        #region Constructor

        /// <summary>
        /// The handler is subscribed here, before Start. Until Start has run,
        /// ConfigManagerPropertyChanged discards the events, so earlier changes are neither applied
        /// nor saved.
        /// </summary>
        public DynamicLoggerConfigurator(ISettings settings, ILogConfigManager logConfigModel, ICryptoLogDataSourceService cryptoLogDataSourceService)
        {

            _settings = settings;
            _logConfigManager = logConfigModel;
            _cryptoLogDataSourceService = cryptoLogDataSourceService;

            // Register on configuration changed
            _logConfigManager.PropertyChanged += ConfigManagerPropertyChanged;
        }
        #endregion

        #region Implement IStartable

        public void Start()
        {
            // A second call does nothing, so the defaults are loaded and applied only once.
            if (IsStarted) return;

            IsStarted = true;

            // First time, load from configuration file
            var defaultLogConfig = LoadDefaults();
            ApplyConfig(defaultLogConfig);
        }

        #endregion

        #region IDisposable Implementation

        public void Dispose()
        {
            if (_logConfigManager != null)
                _logConfigManager.PropertyChanged -= ConfigManagerPropertyChanged;
        }

        #endregion

        #region Log Config Configuration

        private void ConfigManagerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!IsStarted)
                return;

            // Only the LogConfig property is handled; other change notifications are ignored.
            if (e.PropertyName.Equals(nameof(_logConfigManager.LogConfig)))
            {
                var isAppliedConfig = ApplyConfig(_logConfigManager.LogConfig);
                if (isAppliedConfig)
                {
                    // Only accepted configs are persisted, so an invalid config, or any config
                    // while disabled, never overwrites the saved values.
                    SaveAsDefaults();
                }
                else if (_logConfigManager.LogConfig != null && !_logConfigManager.LogConfig.Equals(CurrentLogConfig))
                {
                    // Warns only when the rejected config differs from the current one, so
                    // re-announcing the value already in effect stays silent.
                    Logger.Warn("New Log-config not applied : {0} (enabled:{1})", _logConfigManager.LogConfig, IsEnabled);
                }
            }
        }

        /// <summary>
        /// Update the logger configuration
        /// </summary>
        /// <param name="logConfig">The new configuration</param>
        /// <returns>True, if the new configuration is applied.</returns>
        public bool ApplyConfig(LogConfigData logConfig)
        {

            // Enable or disable dynamic logging
            if (!IsEnabled) return false;

            // Invalid new log config
            if (logConfig == null || !logConfig.IsValid) return false;

            // Replaced only after validation, so it holds the last accepted config, or null if
            // none was accepted yet.
            CurrentLogConfig = logConfig;

            // Update LogDataSourceService
            _cryptoLogDataSourceService.DefaultMaxLines = CurrentLogConfig.MaxLogLinesSent;

            // Update logger configuration
            Log.Configuration =
                new LoggerConfiguration(Log.Configuration as LoggerConfiguration).WithRoot(CurrentLogConfig.MinLogLevel);

            // Raised after the logger has been reconfigured, so listeners see the new level
            // already in effect.
            logConfigChanged(CurrentLogConfig);

            // Log config applied
            Logger.Info("New Log-config applied : {0}", CurrentLogConfig);
            return true;
        }

        private LogConfigData LoadDefaults()
        {
            try
            {
                // On a first run neither key exists, so the fallbacks 0 and -1 are returned. The
                // int constructor turns 0 into default(LogLevel) and keeps -1, so IsValid is
                // false, a warning is logged and null is returned; ApplyConfig then leaves the
                // logger unchanged.
                var minLogLevelName = _settings.GetValueOrDefault(LogLevelSettingsKey, 0);
                var maxLogLinesSent = _settings.GetValueOrDefault(LogSendMaxLinesSettingsKey, -1);

                var logConfig = new LogConfigData(minLogLevelName, maxLogLinesSent);
                if (logConfig.IsValid)
                {
                    return logConfig;
                }
                Logger.Warn("Can't load valid log-config {0}", logConfig);
            }
            catch (Exception e)
            {
                // Settings errors become a null result, so Start does not throw.
                Logger.Error("Can't load log-config: Error = {0}", e.Message);
            }

            return null;
        }

        private void SaveAsDefaults()
        {
            try
            {
                _settings.AddOrUpdateValue(LogLevelSettingsKey, (int)_logConfigManager.LogConfig.MinLogLevel);
                _settings.AddOrUpdateValue(LogSendMaxLinesSettingsKey, _logConfigManager.LogConfig.MaxLogLinesSent);
            }
            catch (Exception e)
            {
                Logger.Error("Can't save log-congig {0}: Error = {1}", _logConfigManager.LogConfig, e.Message);
            }
        }
        #endregion
    }
}
