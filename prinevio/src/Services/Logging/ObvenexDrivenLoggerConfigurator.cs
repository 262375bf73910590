/*
 * Keeps the file logger's minimum level and the crypto log source's default line limit in step
 * with the app's log configuration. Start restores the last configuration saved in settings, if
 * any, and applies it. After that, each LogConfig change from the config manager is applied and
 * then written back to settings so the next Start can restore it. Change events that arrive before
 * Start are ignored, and Dispose detaches the event handler.
 */
using System;
using Serilog;
using Serilog.Events;
using Autofac;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using prinevio.Sources.Model.Config;
using prinevio.Sources.Model.Config.Impl;
using NormeZo.Logging;
using NormeZo.Logging.Configurator;

namespace prinevio.Sources.Services.Logging
{
    public class ObvenexDrivenLoggerConfigurator : IDynamicLoggerConfigurator, IDisposable, IStartable
    {
        #region Settings keys

        /// <summary>
        /// Settings keys for the persisted level, stored as the int value of LogEventLevel, and for
        /// the line limit.
        /// </summary>
        public const string LogLevelSettingsKey = "__LogConfig_LogLevelSettings";
        public const string LogSendMaxLinesSettingsKey = "__LogConfig_LogSendMaxLinesSettings";

        #endregion


        #region Ctor

        public ObvenexDrivenLoggerConfigurator(ISettings settings,
                                              IAppConfigManager configManager,
                                              IFileLoggerConfigurator loggerConfigurator,
                                              ICryptoLogDataSourceService cryptoLogDataSourceService)
        {
            _settings = settings;
            _configManager = configManager;
            _loggerConfigurator = loggerConfigurator;
            _cryptoLogDataSourceService = cryptoLogDataSourceService;

            // Subscribing here means events can arrive before Start, which is why the handler
            // checks IsStarted.
            _configManager.PropertyChanged += ConfigManagerPropertyChanged;
        }

        #endregion


        #region IDynamicLoggerConfigurator interface implementation

        // -------------------------------------------------
        // IsStarted [public]
        // -------------------------------------------------
        public bool IsStarted { get; private set; }

        // -------------------------------------------------
        // Start() [public]
        // -------------------------------------------------
        public void Start()
        {
            // Repeated Start calls do nothing; the flag is set before loading, so the handler's
            // IsStarted check passes from here on.
            if (IsStarted)
            {
                return;
            }
            IsStarted = true;

            Logger.Information("starting service");

            // LoadDefaults returns null when nothing valid was saved, and Apply then leaves the
            // current logger settings untouched.
            var defaults = LoadDefaults();

            Apply(defaults);
        }

        #endregion



        #region IDisposable interface Implementation
        
        // -------------------------------------------------
        // Dispose() [public]
        // -------------------------------------------------
        public void Dispose()
        {
            if (_configManager != null)
            {
                // Detaching stops the config manager from calling into this instance after
                // disposal.
                _configManager.PropertyChanged -= ConfigManagerPropertyChanged;
            }
        }

        #endregion       
        

        #region Private members

        // -------------------------------------------------
        // ConfigManagerPropertyChanged()
        // -------------------------------------------------
        private void ConfigManagerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!IsStarted)
            {
                return;
            }

            try
            {
                // Only LogConfig changes matter here; failures in applying or saving are logged
                // and swallowed, so they never propagate back to the code raising PropertyChanged.
                if (e.PropertyName.Equals(nameof(_configManager.LogConfig)))
                {
                    Apply(_configManager.LogConfig);

                    SaveAsDefaults();
                }
            }
            catch (Exception exc)
            {
                Logger.Error(exc, "on ConfigManagerPropertyChanged()");
            }
        }

        // -------------------------------------------------
        // Apply() [public]
        // -------------------------------------------------
        public void Apply(LogConfigData logConfig)
        {
            if (logConfig == null)
            {
                return;
            }

            // A LogConfig with level Warning sets the switch to Warning, so events below it, such
            // as Debug and Information, fall under the minimum.
            _loggerConfigurator.LevelSwitch.MinimumLevel = logConfig.LogLevel;
            _cryptoLogDataSourceService.DefaultMaxLines = logConfig.LogSendMaxLines;

            Logger.Debug("new config applied : {0}", logConfig);
        }

        // -------------------------------------------------
        // LoadDefaults() [private]
        // -------------------------------------------------
        private LogConfigData LoadDefaults()
        {
            try
            {
                // Both reads fall back to -1 when a key is absent; the level must also be a
                // defined LogEventLevel value and the limit at least 0, otherwise null is
                // returned.
                var logLevel = _settings.GetValueOrDefault(LogLevelSettingsKey, -1);
                var maxLines = _settings.GetValueOrDefault(LogSendMaxLinesSettingsKey, -1);
                if ((logLevel != -1) && Enum.IsDefined(typeof(LogEventLevel), logLevel) && (maxLines >= 0))
                {
                    // A saved limit of 0 passes this check, but LogConfigData ignores it and keeps
                    // the environment default line limit.
                    return new LogConfigData((LogEventLevel)logLevel, maxLines);
                }
            }
            catch (Exception exc)
            {
                Logger.Error(exc, "on LoadDefaults()");
            }
            return null;
        }

        // -------------------------------------------------
        // SaveAsDefaults() [private]
        // -------------------------------------------------
        private void SaveAsDefaults()
        {
            try
            {
                // The level is stored as its int value so LoadDefaults can read it back with an
                // int default and cast it.
                _settings.AddOrUpdateValue(LogLevelSettingsKey, (int)_configManager.LogConfig.LogLevel);
                _settings.AddOrUpdateValue(LogSendMaxLinesSettingsKey, _configManager.LogConfig.LogSendMaxLines);
            }
            catch (Exception exc)
            {
                Logger.Error(exc, "on SaveDefaults()");
            }
        }

        #endregion


        #region Properties

        ISettings _settings;
        IAppConfigManager _configManager;
        IFileLoggerConfigurator _loggerConfigurator;
        ICryptoLogDataSourceService _cryptoLogDataSourceService;

        static ILogger Logger = Log.ForContext<ObvenexDrivenLoggerConfigurator>();

        #endregion

    }
}
