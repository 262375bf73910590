/*
 * Wraps a Serilog logger in an ISensitiveLogger through a replaceable factory delegate, which
 * Sensitive invokes on each call.
 */
using System;
using Serilog;
using prinevio.Sources.Services.Logging;

namespace prinevio.Sources.Extensions
{
    public static class LoggerExtensions
    {
        #region Factory

        /// <summary>
        /// Reassigning this delegate changes what every later Sensitive call returns.
        /// </summary>
        internal static Func<ILogger, ISensitiveLogger> SensitiveFactory = 
            (logger) => new SensitiveLoggerProxy(logger);

        #endregion


        #region API

        public static ISensitiveLogger Sensitive(this ILogger logger)
        {
            return SensitiveFactory.Invoke(logger);
        }

        #endregion
    }
}
