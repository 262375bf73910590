/*
 * Forwards log calls to a wrapped Serilog logger and chooses between two message templates for
 * each call. When IsFiltered is true the filtered template is written, otherwise the default one.
 * The exception and the property values pass through unchanged either way. IsFiltered starts from
 * EnvHelper.IsProd and can be changed on each instance at any time.
 */
using System;
using Serilog;
using prinevio.Sources.Utils;

namespace prinevio.Sources.Services.Logging
{
    public class SensitiveLoggerProxy : ISensitiveLogger
    {
        #region Fields

        /// <summary>
        /// Receives every call; the proxy adds no buffering or level checks of its own.
        /// </summary>
        private ILogger _realLogger;

        #endregion


        #region Properties

        // -------------------------------------------------
        // IsFiltered [public]
        // -------------------------------------------------
        public bool IsFiltered { get; set; } = EnvHelper.IsProd;

        #endregion


        #region Ctor

        /// <summary>
        /// IsFiltered is read on each call, so changing it after construction affects the very next
        /// log call.
        /// </summary>
        public SensitiveLoggerProxy(ILogger realLogger)
        {
            _realLogger = realLogger;
        }

        #endregion


        #region ILogger interface implementation

        /// <summary>
        /// Both templates receive the same propertyValues array, so their placeholders bind in
        /// order to the same arguments; a filtered template with fewer placeholders than the
        /// default one renders fewer of those values.
        /// </summary>
        public void Debug(string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            // Example: with IsFiltered true, Debug("user {Id}", "user hidden", 42) writes "user
            // hidden" at Debug level.
            _realLogger.Debug((IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        public void Debug(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            _realLogger.Debug(exception, (IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        public void Error(string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            _realLogger.Error((IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        public void Error(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            // The exception overloads pass the exception through in both modes, so its message and
            // stack trace are written whichever template is chosen.
            _realLogger.Error(exception, (IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        public void Fatal(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            _realLogger.Fatal(exception, (IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        public void Fatal(string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            // Each level method repeats the same template choice; a new overload must apply the
            // same IsFiltered check or it would bypass filtering.
            _realLogger.Fatal((IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        public void Information(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            _realLogger.Information(exception, (IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        public void Information(string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            _realLogger.Information((IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        public void Verbose(string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            _realLogger.Verbose((IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        public void Verbose(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            _realLogger.Verbose(exception, (IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        public void Warning(string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            _realLogger.Warning((IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        public void Warning(Exception exception, string defaultTemplate, string filteredTemplate, params object[] propertyValues)
        {
            _realLogger.Warning(exception, (IsFiltered ? filteredTemplate : defaultTemplate), propertyValues);
        }

        #endregion
    }
}
