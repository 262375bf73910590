/*
 * Holds a minimum log level and a maximum number of log lines to send as an immutable value, with
 * default(LogLevel) and -1 marking either field as unset. Each constructor falls back to these
 * markers on unusable input. IsValid is true only when both fields are set, and equality and
 * hashing use both fields.
 */
using System;
using NormeZo.LoggerFacade;
using NormeZo.LoggerFacade.Extensions;
using NormeZo.Utils.Extensions.Objects;

namespace SeldeTo.Core.Services.Logging
{
    public class LogConfigData
    {

        public const LogLevel UNDEFINED_MIN_LOG_LEVEL = default(LogLevel);
        public const int UNDEFINED_MAX_LOG_LINE_SENT = -1;

        #region Public properties

        public LogLevel MinLogLevel { get; private set; }

        public int MaxLogLinesSent { get; private set; }

        #endregion

        #region Constructor

        public LogConfigData()
        {
            MinLogLevel = UNDEFINED_MIN_LOG_LEVEL;
            MaxLogLinesSent = UNDEFINED_MAX_LOG_LINE_SENT;
        }

        public LogConfigData(LogLevel logLevel, int maxLogLinesSent) : this()
        {
            MinLogLevel = logLevel;
            // Negative counts are ignored. For example, (level, -5) keeps -1 and is invalid, while
            // 0 is kept and counts as set.
            if (maxLogLinesSent >= 0)
                MaxLogLinesSent = maxLogLinesSent;
        }

        public LogConfigData(string minLogLevelName, int maxLogLinesSent) : this(LogLevelExtension.ToLogLevel(minLogLevelName, UNDEFINED_MIN_LOG_LEVEL), maxLogLinesSent)
        {
        }

        public LogConfigData(int minLogLevel, int maxLogLinesSent) : this(UNDEFINED_MIN_LOG_LEVEL, maxLogLinesSent)
        {
            // Only values declared in LogLevel are taken; any other number leaves the level unset.
            // A declared value equal to default(LogLevel) still reads as unset under IsValid.
            if (minLogLevel != -1 && System.Enum.IsDefined(typeof(LogLevel), minLogLevel))
            {
                MinLogLevel = (LogLevel)minLogLevel;
            }
        }
        #endregion

        #region Public Methods


        public bool IsValid => MinLogLevel != UNDEFINED_MIN_LOG_LEVEL && MaxLogLinesSent != UNDEFINED_MAX_LOG_LINE_SENT;
        #endregion

        #region Override

        public override int GetHashCode()
        {
            return this.GetGoodHashCode((int)MinLogLevel, MaxLogLinesSent);
        }

        public override bool Equals(object obj)
        {
            if (obj == this)
            {
                return true;
            }

            // Value equality on both fields, matching GetHashCode, so the configurator's warning
            // check treats equal configs as the same.
            return obj is LogConfigData data
                   && data.MinLogLevel == MinLogLevel
                   && data.MaxLogLinesSent == MaxLogLinesSent;
        }

        public override string ToString()
        {
            return $"[{nameof(MinLogLevel)}={MinLogLevel}, {nameof(MaxLogLinesSent)}={MaxLogLinesSent}]";
        }
        #endregion
    }
}
