/*
 * Immutable logging settings that pair a Serilog minimum level with a line limit for sent logs.
 * Each constructor first runs the parameterless one, which loads defaults from
 * EnvironmentConstants, and then overrides only the arguments that are valid. Equality and hashing
 * compare both values.
 */
using System;
using prinevio.Sources.Constants;
using NormeZo.Utils.Extensions.Objects;
using Serilog.Events;
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Model.Config.Impl
{
    public class LogConfigData
    {
        #region Ctor

        public LogConfigData()
        {
            LogSendMaxLines = EnvironmentConstants.LOG_CRYPTO_MAXLINES;
            // Enum.Parse ignores case here and throws if the constant names no LogEventLevel
            // member.
            LogLevel = (LogEventLevel)System.Enum.Parse(typeof(LogEventLevel), EnvironmentConstants.LOG_MINIMUM_LEVEL, true);
        }

        public LogConfigData(string logLevelName, int maxLines) : this()
        {
            LogEventLevel level;
            // A name that does not parse leaves the default level in place; parsing ignores case,
            // so "warning" and "Warning" both give Warning.
            if (System.Enum.TryParse(logLevelName, true, out level))
            {
                LogLevel = level;
            }

            // Zero or negative limits keep the default: maxLines 0 leaves LogSendMaxLines at
            // LOG_CRYPTO_MAXLINES.
            if (maxLines > 0)
            {
                LogSendMaxLines = maxLines;
            }
        }

        public LogConfigData(LogEventLevel logLevel, int maxLines) : this()
        {
            LogLevel = logLevel;

            if (maxLines > 0)
            {
                LogSendMaxLines = maxLines;
            }
        }

        #endregion


        #region Properties

        public int LogSendMaxLines { get; }

        public LogEventLevel LogLevel { get; }

        #endregion

        #region Equality

        public override int GetHashCode()
        {
            return this.GetGoodHashCode(LogSendMaxLines, (int)LogLevel);
        }

        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            var d = obj as LogConfigData;
            return d != null && 
                   d.LogLevel == LogLevel &&
                   d.LogSendMaxLines == LogSendMaxLines;
        }

        #endregion


        public override string ToString()
        {
            return $"[LogSendMaxLines={LogSendMaxLines}, LogLevel={LogLevel}]";
        }
    }
}
